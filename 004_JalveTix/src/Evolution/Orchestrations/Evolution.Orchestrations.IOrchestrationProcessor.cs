/*
 * Applies an initial message asynchronously and yields a result of the type R that the caller
 * chooses.
 */
namespace Evolution.Orchestrations
{
    using System.Threading.Tasks;

    public interface IOrchestrationProcessor
    {
        Task<R> Apply<T, R>(T message) where T : IOrchestrationInitialMessage;
    }
}
