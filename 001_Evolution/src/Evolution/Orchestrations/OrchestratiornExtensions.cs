/*
 * Wraps an OrchestrationProcessor as an IService whose Apply runs the processor for request T and
 * result R.
 */
using ZALTEVAN.Core;

namespace Evolution.Orchestrations
{
    public static class OrchestratiornExtensions
    {
        public static IService<T, R> ToService<T, R>(this OrchestrationProcessor processor) where T : IOrchestrationInitialMessage
        { 
            return MicroService.From<T, R>(req => processor.Apply<T, R>(req));
        }
    }
}
