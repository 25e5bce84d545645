using ZALTEVAN.Core.Logging;
using System.Collections.Generic;
using System.Linq;

namespace ZALTEVAN.Core
{
    /// <summary>
    /// Hands out the servers of a server set as offered service instances.
    /// </summary>
    public class DynamicDistributor : IDistributor
    {
        // lock
        private object _lock = new object();

        // variables
        private ServerSet _server_set;
        private ILogger _logger;
        private List<IOfferedServiceInstance> _services;
        // One metered instance per service id, kept across calls so the marks accumulate.
        private Dictionary<string, MeteredServiceInstance> _metered = new Dictionary<string, MeteredServiceInstance>();

        // constructor
        public DynamicDistributor(ServerSet server_set, ILogger logger)
        {
            // set variables
            _logger = logger;
            _server_set = server_set;

            // create the service list
            _services = new List<IOfferedServiceInstance>();
            // Takes the instance list at construction time. These entries use contexts that record
            // nothing.
            _services.AddRange(server_set.ServiceInstances.Select(service_instance =>
                {
                    return new DefaultOfferedServiceInstance(service_instance);
                }).ToList());
        }

        // public api
        public IEnumerable<IOfferedServiceInstance> GetServices()
        {
            // select the services
            var enumerable = _server_set.ServiceInstances.Select(sil =>
            {
                // An instance seen before keeps its metering; a new one starts with an SLA of 1.0.
                lock (_lock)
                {
                    MeteredServiceInstance metered;
                    if (!_metered.TryGetValue(sil.ServiceID, out metered))
                    {
                        metered = new MeteredServiceInstance(sil);
                        _metered[sil.ServiceID] = metered;
                    }
                    return metered;
                }
            }).OrderBy(ii =>
            {
                // Ascending order, so the lowest SLA comes first.
                return ii.SLA;
            }).Select(i =>
            {
                // create an offered service
                IOfferedServiceInstance os = new OfferedServiceInstance(i);

                // return
                return os;
            });

            // Lazy: the server list is read again each time the result is enumerated.
            return enumerable;
        }

        public void Dispose()
        {
            
        }
    }
}
