/*
 * Pairs a discovered service instance with a default context whose success and failure marks do
 * nothing.
 */
using JalveTix.Types.Platform.ServiceDiscovery;

namespace ZALTEVAN.Core
{
    public class DefaultOfferedServiceInstance : IOfferedServiceInstance
    {
        // properties
        public ServiceInstance ServiceInstance { get; protected set; }
        public IOfferedServiceContext Context { get; protected set; }

        // constructor
        public DefaultOfferedServiceInstance(ServiceInstance instance)
        {
            ServiceInstance = instance;
            // Each wrapper gets its own new context; nothing here meters outcomes.
            Context = new DefaultOfferedServiceContext();
        }
    }
}
