/*
 * Lists zone names from the storage, either all of them or only those of one custom zone-name
 * class, and returns them in a TZZoneNameList as a finished task. Each overload traces its start
 * and the count; a storage exception is logged as an error and returned as a failed task.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.TZ;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace JalveTix.TZ.Services
{
    public class GetZoneNames : IService<Nothing, TZZoneNameList>
    {
        private ITZStorage _storage;
        private ILogger _logger;

        public GetZoneNames(ITZStorage storage, ILogger logger)
        {
            _storage = storage;
            _logger = logger;
        }

        public Task<TZZoneNameList> Apply(Nothing nothing)
        {
            _logger.Trace("GetZoneNames Start");

            try
            {
                var zoneNameList = new TZZoneNameList(_storage.GetZoneName());
                _logger.Trace($"GetZoneNames End: {zoneNameList.List.Count()} registers");
                return Tasks.FromResult<TZZoneNameList>(zoneNameList);
            }
            catch (Exception x)
            {
                _logger.Error($"GetZoneNames: {x.Message}");
                return TaskFailed.FromException<TZZoneNameList>(x);
            }
        }

        public Task<TZZoneNameList> Apply(TZCustomZoneNameClass znClass)
        {
            // This overload traces under the name GetZoneNamesByClass, so its log lines can be
            // told apart from those of the unfiltered one.
            _logger.Trace("GetZoneNamesByClass Start");

            try
            {
                var zoneNameList = new TZZoneNameList(_storage.GetZoneNameByClass(znClass));
                _logger.Trace($"GetZoneNamesByClass End: {zoneNameList.List.Count()} registers");
                return Tasks.FromResult<TZZoneNameList>(zoneNameList);
            }
            catch (Exception x)
            {
                _logger.Error($"GetZoneNamesByClass: {x.Message}");
                return TaskFailed.FromException<TZZoneNameList>(x);
            }
        }

        public void Dispose()
        {
            // Disposes the storage shared by every service the factory creates.
            _storage.Dispose();
        }
    }
}
