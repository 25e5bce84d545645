/*
 * A topic-keyed factory for pull streams. Each read returns a list of wire-format items, requested
 * either by a request object or by start sequence number, batch size and wait time.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evolution.Platform.Streams;

namespace Evolution.Streams
{
    public interface IStreamFactory
    {
        IStreamServices GetStream(string topic);
    }

    public interface IStreamServices
    {
        Task<IList<DataWireFormat>> ReadStreamBuffer(ReadStreamRequestDTO request);
        Task<IList<DataWireFormat>> ReadStreamBuffer(long sequenceNumberToReplayFrom, int MaxDomainEventsPerBatch, TimeSpan waiting_time);
    }
}
