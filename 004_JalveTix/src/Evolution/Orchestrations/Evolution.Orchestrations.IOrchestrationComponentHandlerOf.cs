/*
 * Handles a message of type T and returns an observable stream of the orchestration messages that
 * result.
 */
namespace Evolution.Orchestrations
{
    using System;

    public interface IOrchestrationComponentHandlerOf<T> where T : IOrchestrationMessage
    {
        IObservable<IOrchestrationMessage> Invoke(T message);
    }
}
