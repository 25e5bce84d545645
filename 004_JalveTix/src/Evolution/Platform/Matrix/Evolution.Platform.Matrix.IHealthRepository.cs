/*
 * Invokes the registered health checks asynchronously and returns a collection of their statuses.
 */
namespace Evolution.Platform.Matrix
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    public interface IHealthRepository
    {
        Task<IEnumerable<HealthStatus>> InvokeRegisteredHealthChecks();
    }
}
