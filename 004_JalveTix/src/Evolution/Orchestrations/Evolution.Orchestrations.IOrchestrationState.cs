/*
 * Contracts for orchestration state: one consumes initial messages, one consumes later messages,
 * and one exposes a task that completes with the result. The type constraints keep initial
 * messages apart from ordinary ones.
 */
namespace Evolution.Orchestrations
{
    using System.Threading.Tasks;

    public interface IOrchestrationStateChangesOn<TMessage>
        where TMessage : IOrchestrationMessage
    {
        void Consume(TMessage message);
    }

    public interface IOrchestrationStateCompletion<TResult>
    {
        Task<TResult> Completed();
    }

    public interface IOrchestrationStateInitOn<TMessage>
        where TMessage : IOrchestrationInitialMessage
    {
        void Consume(TMessage message);
    }
}
