/*
 * Starts from an initial message and returns an observable stream of the orchestration messages it
 * produces.
 */
namespace Evolution.Orchestrations
{
    using System;

    public interface IOrchestrationComponentInitiatedBy<T> where T : IOrchestrationInitialMessage
    {
        IObservable<IOrchestrationMessage> Initiate(T message);
    }
}
