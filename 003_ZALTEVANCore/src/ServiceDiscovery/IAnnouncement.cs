/*
 * Handle for one announced service instance; disposing it ends the announcement.
 */
using System;

namespace ZALTEVAN.Core.ServiceDiscovery
{
    public interface IAnnouncement : IDisposable
    {
        JalveTix.Types.Platform.ServiceDiscovery.ServiceInstance ServiceInstance { get; }
    }
}
