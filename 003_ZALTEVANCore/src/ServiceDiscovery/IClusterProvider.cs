/*
 * Registry contract: look up instances of one service or of all services, and announce or
 * unannounce an instance by ID.
 */
using ZALTEVAN.Core.ServiceDiscovery;
using JalveTix.Types.Platform.ServiceDiscovery;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALTEVAN.Core.ServiceDiscovery
{
    public interface IClusterProvider
    {
        Task<ServerSet> GetServerSetOf(string serviceName);
        Task<IList<ServiceInstance>> GetAllServices();

        /// <summary>
        /// A null serviceId asks for a new registration; the returned instance carries the ID and
        /// the check interval to reuse when renewing.
        /// </summary>
        Task<IAnnouncement> AnnounceServiceAsync(string serviceName, string serviceId, Uri uri, TimeSpan? check_interval);
        Task<Nothing>       UnannounceServiceAsync(string serviceId);

    }
}
