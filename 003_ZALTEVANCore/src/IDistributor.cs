/*
 * Contracts for choosing service instances: a repository gives one distributor per service name,
 * the distributor offers instances, and each instance's context records whether using it
 * succeeded.
 */
using ZALTEVAN.Core.ServiceDiscovery;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZALTEVAN.Core
{
    public interface IOfferedServiceContext
    {
        void MarkSuccess();
        void MarkFailure();
    }

    public interface IOfferedServiceInstance
    {
        JalveTix.Types.Platform.ServiceDiscovery.ServiceInstance ServiceInstance { get; }
        IOfferedServiceContext                 Context { get; }
    }

    public interface IDistributor : IDisposable
    {
        IEnumerable<IOfferedServiceInstance> GetServices();
    }

    // proveedor de distribuidores
    public interface IDistributorRepository : IDisposable
    {
        Task<IDistributor> GetDistributorOf(string service_name);
    }

 
}
