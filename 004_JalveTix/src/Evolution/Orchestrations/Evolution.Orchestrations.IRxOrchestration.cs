/*
 * Reactive orchestration tied to a correlation id, where Start and Invoke return object streams
 * and Complete ends it.
 */
namespace Evolution.Orchestrations
{
    using System;

    public interface IRxOrchestration
    {
        string CorrelationId { get; set; }

        IObservable<object> Start<T>(T message);
        IObservable<object> Invoke<T>(T message);

        void Complete();
    }
}
