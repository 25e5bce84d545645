namespace Evolution.Orchestrations
{
    /// <summary>
    /// A message of an orchestration; the correlation id ties it to its orchestration.
    /// </summary>
    public interface IOrchestrationMessage
    {
        string CorrelationId { get; }
    }

    /// <summary>
    /// The message that starts an orchestration.
    /// </summary>
    public interface IOrchestrationInitialMessage : IOrchestrationMessage
    {
    }

    /// <summary>
    /// State of an orchestration: started by TInit, changed by its messages, completed with a TResult.
    /// </summary>
    public interface IOrchestrationState<TInit, TResult>
        : IOrchestrationStateInitOn<TInit>, IOrchestrationStateChangesOn<IOrchestrationMessage>, IOrchestrationStateCompletion<TResult>
        where TInit : IOrchestrationInitialMessage
    {
    }
}
