/*
 * A topic-keyed factory for push streams. Subscribing replays from a sequence number, batched by
 * maximum size and wait time, and returns a disposable handle.
 */
using System;
using Evolution.Platform.Streams;

namespace Evolution.Streams
{
    public interface IReactiveStreamFactory
    {
        IReactiveStreamServices GetStream(string topic);
    }

    public interface IReactiveStreamServices
    {
        IDisposable SubscribeStream(IObserver<DataWireFormat> observer, long sequenceNumberToReplayFrom, int max_batch_size, TimeSpan max_buffer_wait_time);
    }
}
