/*
 * Reads time ranges from the storage, either all of them or those stored under one settings name,
 * wraps them in a TZTimeRangeList and returns it as a finished task. Both overloads trace their
 * start and the count, and log a storage exception as an error before returning it as a failed
 * task. The class has no Dispose, so it never closes the shared storage.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.TZ;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace JalveTix.TZ.Services
{
    public class GetTZTimeRange
    {
        private ITZStorage _storage;
        private ILogger _logger;

        public GetTZTimeRange(ITZStorage storage, ILogger logger)
        {
            _storage = storage;
            _logger = logger;
        }


        public Task<TZTimeRangeList> Apply(Nothing nothing)
        {
            _logger.Trace("GetTZTimeRange Start");

            try
            {
                // Takes no filter; the Nothing argument is ignored.
                var list = new TZTimeRangeList(_storage.GetTZTimeRanges());
                _logger.Trace($"GetTZTimeRange End: {list.List.Count()} registers");
                return Tasks.FromResult<TZTimeRangeList>(list);
            }
            catch (Exception x)
            {
                _logger.Error($"GetTZTimeRange: {x.Message}");
                return TaskFailed.FromException<TZTimeRangeList>(x);
            }
        }

        public Task<TZTimeRangeList> Apply(string settingsName)
        {
            _logger.Trace($"GetTZTimeRange Start ({settingsName})");

            try
            {
                var list = new TZTimeRangeList(_storage.GetTZTimeRanges(settingsName));
                _logger.Trace($"GetTZTimeRange End: {list.List.Count()} registers");
                return Tasks.FromResult<TZTimeRangeList>(list);
            }
            catch (Exception x)
            {
                _logger.Error($"GetTZTimeRange: {x.Message}");
                return TaskFailed.FromException<TZTimeRangeList>(x);
            }
        }
    }
}
