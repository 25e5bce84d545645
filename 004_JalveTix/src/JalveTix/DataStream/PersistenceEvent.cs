/*
 * Carries stored events as a sequence number, string metadata and raw body bytes, and groups a set
 * of them into a batch. Each batch gets a new random GUID string as its Id and copies its input
 * into its own list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalveTix.DataStream
{
    public class PersistenceEvent
    {
        public Int64 SeqNo { get; set; }
        public Dictionary<string, string> Meta { get; set; }
        public Byte[] Body { get; set; }
    }

    internal class PersistenceEventBatch
    {
        public PersistenceEventBatch(IEnumerable<PersistenceEvent> events)
        {
            Id = Guid.NewGuid().ToString();
            Events = events.ToList();
        }
        
        public string Id { get; protected set; }

        public List<PersistenceEvent> Events { get; protected set; }

        /// <summary>
        /// Computed on each read as the lowest SeqNo, and its setter discards any value. Min throws
        /// InvalidOperationException when the batch holds no events.
        /// </summary>
        public Int64 FirstSeqNo { get => Events.Min(e => e.SeqNo); protected set { } }
    }
}
