/*
 * SegregatedTransaction is a property-based record of a transaction's ids, origin, creation time
 * and state. TransactionStarted is the field-based domain event for a start. It adds session and
 * dialog identifiers but has no Canal or Estado.
 */
using System;
using JalveTix.Types.Event;

namespace JalveTix.Types.Transaction
{
    public class SegregatedTransaction
    {
        public long TransactionId { get; set; }
        public long ServiceId { get; set; }
        /// <summary>
        /// The campaign is a string here, whereas TransactionStarted carries a numeric CampaignId.
        /// </summary>
        public string Campaign { get; set; }
        public int Canal { get; set; }
        public long AgentId { get; set; }
        public long CustomerId { get; set; }
        public long SegmentId { get; set; }
        public EOrigenTransaccion TransactionOrigin { get; set; }
        public long OriginalTransactionId { get; set; }
        public DateTime CreationTime { get; set; }
        public int Estado { get; set; }
    }

    public class TransactionStarted : DomainEventBase
    {
        public long TransactionId;
        public long ServiceId;
        public long CampaignId;
        public long AgentId;
        public long CustomerId;
        public long SegmentId;
        public EOrigenTransaccion TransactionOrigin;
        public long OriginalTransactionId;
        public DateTime CreationTime;
        public long SessionId;

        public string DialogContactId;
        public string DialogId;
    }
}
