/*
 * Adds a synchronous GetTZShift over GetTZShift.Apply that wraps a raw long id in TZShift_Id and
 * blocks until the task finishes. Wait rethrows a failure as AggregateException.
 */
using JalveTix.TZ.Services;
using JalveTix.Types.TZ;
using System.Threading.Tasks;

namespace JalveTix.TZ.Services.Services.ExtensionMethods {
    public static class GetTZShiftExtensionMethods {

        public static TZShift GetTZShift(this GetTZShift getTZShift, long idTimeZoneShift) {
            System.Threading.Tasks.Task<TZShift> result = getTZShift.Apply(new TZShift_Id(idTimeZoneShift));
            result.Wait();
            return result.Result;
        }
    }
}
