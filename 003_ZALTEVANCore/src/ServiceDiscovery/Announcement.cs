using JalveTix.Types.Platform.ServiceDiscovery;

namespace ZALTEVAN.Core.ServiceDiscovery
{
    /// <summary>
    /// The registry's answer to an announcement: the instance as it was recorded. Holds nothing to
    /// release.
    /// </summary>
    public class Announcement : IAnnouncement
    {
        public ServiceInstance ServiceInstance { get; set; }

        public Announcement()
        {
        }

        public Announcement(ServiceInstance serviceInstance)
        {
            ServiceInstance = serviceInstance;
        }

        public void Dispose()
        {
        }
    }
}
