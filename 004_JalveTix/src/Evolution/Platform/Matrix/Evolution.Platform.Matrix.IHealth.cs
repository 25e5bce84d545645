/*
 * Registers an asynchronous health check function that returns a health response.
 */
namespace Evolution.Platform.Matrix
{
    using System;
    using System.Threading.Tasks;

    public interface IHealth
    {
        Task RegisterHealthCheck(Func<Task<HealthCheckResponse>> check_function_async);
    }
}
