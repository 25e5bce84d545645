using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using JalveTix.DataStream;

namespace Evolution.Hubs.EventStore
{
    /// <summary>
    /// Where a hub keeps its events, addressed by global sequence number.
    /// </summary>
    public interface IEventStorePersistenceProvider : IDisposable
    {
        /// <summary>Up to max_responses events after lastSeqNo, in sequence order.</summary>
        IEnumerable<PersistenceEvent> Read(long lastSeqNo, int max_responses);

        /// <summary>The events with the given sequence numbers.</summary>
        IEnumerable<PersistenceEvent> ReadSpecificEvents(IEnumerable<long> global_seq_nos);

        Task Save(IEnumerable<PersistenceEvent> events);

        long GetLastCommitedPosition();
    }

    /// <summary>
    /// Keeps, per reader name, the last sequence number it has committed.
    /// </summary>
    public interface IEventStorePositionsPersistenceProvider
    {
        Task<long?> ReadLastPosition(string name);

        Task<int> SaveLastCommitedPosition(string name, long pos);
    }

    /// <summary>
    /// An event or a signal travelling through a hub.
    /// </summary>
    public interface IHubEvent
    {
        bool IsSignal { get; }

        object Event { get; }

        long SeqNo { get; }

        EHubSignal Signal { get; }
    }

    /// <summary>
    /// Hub signals. No code names a value, so none is defined here.
    /// </summary>
    public enum EHubSignal
    {
    }

    /// <summary>
    /// Made by the event store providers; none of their code draws a number from it yet.
    /// </summary>
    public class SequenceNumberGenerator
    {
    }
}
