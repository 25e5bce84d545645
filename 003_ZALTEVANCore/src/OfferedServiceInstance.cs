/*
 * Wraps a metered service instance with a context that reports outcomes back to it, exposing the
 * underlying discovered instance.
 */
using JalveTix.Types.Platform.ServiceDiscovery;

namespace ZALTEVAN.Core
{
    public class OfferedServiceInstance : IOfferedServiceInstance
    {
        // variables
        private MeteredServiceInstance _instance;

        // properties
        public ServiceInstance ServiceInstance { get { return _instance.ServiceInstance; } }
        public IOfferedServiceContext Context { get; protected set; }

        // constructors
        public OfferedServiceInstance(MeteredServiceInstance instance)
        {
            _instance = instance;
            // The context shares this metered instance, so its marks feed these scores.
            Context = new OfferedServiceContext(instance);
        }

        public OfferedServiceInstance(ServiceInstance instance)
        {
            // Starts fresh metering at SLA 1.0, held only by this wrapper and its context.
            _instance = new MeteredServiceInstance(instance);
            Context = new OfferedServiceContext(_instance);
        }
    }
}
