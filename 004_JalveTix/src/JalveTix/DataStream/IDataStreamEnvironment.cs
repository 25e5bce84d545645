/*
 * Builds streams from a source repository, a batch query and an id, and builds plain or observable
 * sinks from a sink repository.
 */
using System;

namespace JalveTix.DataStream
{
    public interface IDataStreamEnvironment : IDisposable
    {
        IDataStream<T> From<T>(IDataStreamSourceRepository<T> _repository, IBatchQuerySpecification<T> query, string data_stream_id);
        IDataStreamSink<T> CreateDataStreamSink<T>(IDataStreamSinkRepository<T> sink);

        IObservableDataStreamSink<TSink> CreateObservableDataStreamSink<TSink>(IDataStreamSinkRepository<TSink> sink);
    }
}
