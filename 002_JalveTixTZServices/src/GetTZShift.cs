/*
 * Reads one time-zone shift from the storage, either by its id or by its Olson name, and returns
 * it as a finished task. Unlike the other services here it writes no log entries, so failures show
 * only in the failed task it returns.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.TZ;
using System;
using System.Threading.Tasks;

namespace JalveTix.TZ.Services
{
    public class GetTZShift : IService<TZShift_Id, TZShift>
    {
        private ITZStorage _storage;
        private ILogger _logger;

        public GetTZShift(ITZStorage storage, ILogger logger)
        {
            _storage = storage;
            _logger = logger;
        }

        public Task<TZShift> Apply(TZShift_Id id)
        {
            try
            {
                return Tasks.FromResult<TZShift>(_storage.GetTZShift(id));
            }
            catch (Exception x)
            {
                return TaskFailed.FromException<TZShift>(x);
            }
        }

        public Task<TZShift> Apply(string olsonName)
        {
            try
            {
                return Tasks.FromResult<TZShift>(_storage.GetTZShiftByName(olsonName));
            }
            catch (Exception x)
            {
                return TaskFailed.FromException<TZShift>(x);
            }
        }

        public void Dispose()
        {
            // Closes the shared storage, which every other service from the factory also uses.
            _storage.Dispose();
        }
    }
}
