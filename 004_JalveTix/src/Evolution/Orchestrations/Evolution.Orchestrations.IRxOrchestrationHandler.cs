/*
 * Invokes a message of any type and returns an observable of objects.
 */
namespace Evolution.Orchestrations
{
    using System;

    public interface IRxOrchestrationHandler
    {
        IObservable<object> Invoke<T>(T message);
    }
}
