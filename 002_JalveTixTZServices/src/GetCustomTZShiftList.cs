/*
 * Builds the list of custom shifts for one zone-name class and makes sure a given shift id is in
 * it. Storage errors are logged and returned as a failed task.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.TZ;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace JalveTix.TZ.Services
{
    public class GetCustomTZShiftList : IService<Nothing, TZCustomShiftList>
    {
        private ITZStorage _storage;
        private ILogger _logger;

        public GetCustomTZShiftList(ITZStorage storage, ILogger logger)
        {
            _storage = storage;
            _logger = logger;
        }

        public Task<TZCustomShiftList> Apply(Nothing nothing)
        {
            return TaskFailed.FromException<TZCustomShiftList>(new Exception("Not implemented"));
        }

        public Task<TZCustomShiftList> Apply(TZCustomZoneNameClass znClass, TZShift_Id ForceTZId)
        {
            _logger.Trace(
                $"GetCustomTZShiftList Start ({znClass._value.ToString()}/{ForceTZId.Value()})");

            try
            {
                var list = _storage.GetAllCustomTZShift(znClass).ToList();
                // An id of 0 means no shift is forced, and the stored list is returned as is.
                if (!ForceTZId.Equals(new TZShift_Id(0)))
                {
                    var lookResult = list.Where(value => value.Id.Equals(ForceTZId)).FirstOrDefault();

                    // Only a missing forced shift is fetched by id, appended, and the list
                    // re-sorted by UTC_Shift; e.g. shifts at -5, 0, +1 plus a forced one at +3
                    // give -5, 0, +1, +3. If the forced shift is already there, storage order is
                    // kept.
                    if (lookResult == null)
                    {
                        lookResult = _storage.GetCustomTZShift(znClass, ForceTZId);
                        list.Add(lookResult);
                        list = list.OrderBy(value => value.UTC_Shift).ToList();
                    }
                }

                var result = new TZCustomShiftList(list);

                _logger.Trace($"GetCustomTZShiftList End: {result.List.Count()} registers");
                return Tasks.FromResult<TZCustomShiftList>(result);
            }
            catch (Exception x)
            {
                _logger.Error($"GetCustomTZShiftList: {x.Message}");
                return TaskFailed.FromException<TZCustomShiftList>(x);
            }
        }

        public void Dispose()
        {
            _storage.Dispose();
        }
    }
}
