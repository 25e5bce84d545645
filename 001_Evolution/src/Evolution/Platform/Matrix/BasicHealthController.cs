using ZALTEVAN.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evolution.Platform.Matrix
{
    /// <summary>
    /// Keeps the registered health checks and runs them all on request; the task returned by a
    /// registration is already complete.
    /// </summary>
    public class BasicHealthController : IHealth, IHealthRepository
    {
        private readonly List<Func<Task<HealthCheckResponse>>> _checks = new List<Func<Task<HealthCheckResponse>>>();

        public Task RegisterHealthCheck(Func<Task<HealthCheckResponse>> check_function_async)
        {
            lock (_checks) _checks.Add(check_function_async);
            return ZALTEVAN.Core.Tasks.FromResult();
        }

        /// <summary>
        /// One status per check, in registration order: its response, or the failure's message
        /// when the check throws.
        /// </summary>
        public async Task<IEnumerable<HealthStatus>> InvokeRegisteredHealthChecks()
        {
            List<Func<Task<HealthCheckResponse>>> checks;
            lock (_checks) checks = _checks.ToList();
            var statuses = new List<HealthStatus>();
            foreach (var check in checks)
            {
                try
                {
                    var response = await check();
                    statuses.Add(new HealthStatus { InstanceID = response == null ? null : response.InstanceID, Result = response });
                }
                catch (Exception e)
                {
                    statuses.Add(new HealthStatus { Result = e.GetOriginalException().Message });
                }
            }
            return statuses;
        }

    }
}
