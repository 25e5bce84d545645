using ZALTEVAN.Core;
using System;
using System.Threading.Tasks;

namespace Evolution.Platform.Matrix
{
    /// <summary>
    /// Accepts health check registrations but neither stores nor runs them; the returned task is
    /// already complete.
    /// </summary>
    public class BasicHealthController : IHealth, IHealthRepository
    {
        public Task RegisterHealthCheck(Func<Task<HealthCheckResponse>> check_function_async)
        {
            return ZALTEVAN.Core.Tasks.FromResult();
        }

    }
}
