/*
 * Lists the time zones the storage reports for the framework, copies them into a new
 * TZFrameworkList and returns it as a finished task. A storage exception is logged as an error and
 * handed back as a failed task rather than thrown.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.TZ;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace JalveTix.TZ.Services
{
    public class GetTZFrameworkService : IService<Nothing, TZFrameworkList>
    {
        private ITZStorage _storage;
        private ILogger _logger;

        public GetTZFrameworkService(ITZStorage storage, ILogger logger)
        {
            _storage = storage;
            _logger = logger;
        }

        public Task<TZFrameworkList> Apply(Nothing nothing)
        {
            // The trace text uses the name GetFrameworkTZList, which is what to search for in the
            // logs.
            _logger.Trace("GetFrameworkTZList Start");

            var outList = new TZFrameworkList();
            try
            {
                var result = _storage.GetTZFrameworkList();
                outList.List.AddRange(result);
                _logger.Trace($"GetFrameworkTZList End: {result.Count()} registers");
                return Tasks.FromResult<TZFrameworkList>(outList);
            }
            catch (Exception x)
            {
                _logger.Error($"GetFrameworkTZList: {x.Message}");
                return TaskFailed.FromException<TZFrameworkList>(x);
            }
            
        }


        public void Dispose()
        {
            // Disposes the storage object the factory shares among all its services.
            _storage.Dispose();
        }
    }
}
