/*
 * Fetches one custom time-zone shift from the storage, chosen within a zone-name class either by
 * shift id or by Olson name. Each lookup runs synchronously, traces its start and the id it found,
 * and hands back an already finished task. A storage exception is logged as an error and returned
 * as a failed task instead of being thrown.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.TZ;
using System;
using System.Threading.Tasks;

namespace JalveTix.TZ.Services
{
    public class GetCustomTZShift : IService<Nothing, TZCustomShift>
    {
        private ITZStorage _storage;
        private ILogger _logger;

        public GetCustomTZShift(ITZStorage storage, ILogger logger)
        {
            _storage = storage;
            _logger = logger;
        }

        public Task<TZCustomShift> Apply(Nothing nothing)
        {
            return TaskFailed.FromException<TZCustomShift>(new Exception("Not implemented"));
        }

        public Task<TZCustomShift> Apply(TZCustomZoneNameClass znClass, TZShift_Id tzShiftId)
        {
            // The trace reads the class's _value and the id before the try, so a null class or id
            // throws here from Apply rather than becoming a failed task.
            _logger.Trace(
                $"GetCustomTZShift Start ({znClass._value.ToString()}/{tzShiftId.Value()})");

            try
            {
                var result = _storage.GetCustomTZShift(znClass, tzShiftId);
                _logger.Trace($"GetCustomTZShift End: Id={result.Id}");
                return Tasks.FromResult<TZCustomShift>(result);
            }
            catch (Exception x)
            {
                _logger.Error($"GetCustomTZShift: {x.Message}");
                return TaskFailed.FromException<TZCustomShift>(x);
            }
        }

        public Task<TZCustomShift> Apply(TZCustomZoneNameClass znClass, string olsonName)
        {
            _logger.Trace(
                $"GetCustomTZShift Start ({znClass._value.ToString()}/{olsonName})");

            try
            {
                var result = _storage.GetCustomTZShift(znClass, olsonName);
                _logger.Trace($"GetCustomTZShift End: Id={result.Id}");
                return Tasks.FromResult<TZCustomShift>(result);
            }
            catch (Exception x)
            {
                _logger.Error($"GetCustomTZShift: {x.Message}");
                return TaskFailed.FromException<TZCustomShift>(x);
            }
        }

        public void Dispose()
        {
            // Disposes the storage, which the factory shares with every service it creates.
            _storage.Dispose();
        }
    }
}
