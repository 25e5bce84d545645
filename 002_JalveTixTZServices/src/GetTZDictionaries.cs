/*
 * Loads every time-zone map item from the storage and returns them copied into a new TZMapItemList
 * as a finished task. A storage exception is logged as an error and returned as a failed task
 * rather than thrown.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.TZ;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace JalveTix.TZ.Services
{
    public class GetTZDictionaries : IService<Nothing, TZMapItemList>
    {
        private TZConfiguration _config;
        private ITZStorage _storage;
        private ILogger _logger;

        public GetTZDictionaries(TZConfiguration config, ITZStorage storage, ILogger logger)
        {
            _config = config;
            _storage = storage;
            _logger = logger;
        }

        public Task<TZMapItemList> Apply(Nothing nothing)
        {
            _logger.Trace("GetTZDictionaries Start");

            var outList = new TZMapItemList();

            try
            {
                var result = _storage.GetTZDictionaries();
                // Appends the stored items to the new list's List in storage order.
                outList.List.AddRange(result);
                _logger.Trace($"GetTZDictionaries End: {result.Count()} registers");
                return Tasks.FromResult<TZMapItemList>(outList);
            }
            catch (Exception x)
            {
                _logger.Error($"GetTZDictionaries: {x.Message}");
                return TaskFailed.FromException<TZMapItemList>(x);
            }
        }

        public void Dispose()
        {
            // Disposes the storage object that the factory hands to all its services, not a copy
            // of its own.
            _storage.Dispose();
        }
    }
}
