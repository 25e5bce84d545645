/*
 * A data stream runs a dispatch loop under a cancellation token, passing snapshot batches to a
 * sink. The sink turns each batch of snapshots into changes, and the observable sink also exposes
 * those changes as an observable.
 */
using System;
using System.Threading;

namespace JalveTix.DataStream
{
    /// <summary>
    /// Data stream sink
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IDataStreamSink<T> : IDataStreamSink
    {
        System.Collections.Generic.IEnumerable<DataChange<T>> Handle(System.Collections.Generic.IEnumerable<DataSnapshot<T>> batch_values); 
    }

    public interface IObservableDataStreamSink<T> : IDataStreamSink<T>
    {
        System.IObservable<DataChange<T>> GetObservable();
    }

    public interface IDataStream<T> 
        : IDisposable
    {
        string Id { get; }
        void RunDispatchLoop(IDataStreamSink<T> sink, CancellationToken cancellationToken);        
    }
}
