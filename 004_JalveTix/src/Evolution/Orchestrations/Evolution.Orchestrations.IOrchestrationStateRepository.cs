/*
 * Supplies the orchestration state for a given initial message type and result type.
 */
namespace Evolution.Orchestrations
{
    public interface IOrchestrationStateRepository
    {
        IOrchestrationState<TInitialMessage, TResult> GetStateFor<TInitialMessage, TResult>()
            where TInitialMessage : IOrchestrationInitialMessage;
    }
}
