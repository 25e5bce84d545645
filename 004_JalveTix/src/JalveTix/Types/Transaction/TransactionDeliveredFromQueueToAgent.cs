/*
 * Domain events for a transaction handed from a queue to an agent. The Dialog subclass adds
 * contact, call, status, customer and segment details, and its optional ids are nullable fields.
 */
using System;
using JalveTix.Types.Event;

namespace JalveTix.Types.Transaction
{
    public class TransactionDeliveredFromQueueToAgentDialog : TransactionDeliveredFromQueueToAgent
    {
        public string DialogContactId;

        public long ContactId;

        public string Reason;

        public string AgentLogin;

        public JalveTix.Types.Activities.Dialog.SkillSet AgentSkillSet;

        public Nullable<long> CallId;

        public string Status;

        public Nullable<long> CustomerId;

        public Nullable<long> SegmentId;
    }

    public class TransactionDeliveredFromQueueToAgent : DomainEventBase
    {
        public long TransactionId;
        public long ServiceId;
        public long CampaignId;
        public long AgentId;
        public DateTime DeliveredFromQueueTime;
        public long SessionId;
        public long Channel;
        /// <summary>
        /// A plain bool, so it reads as false unless it is set.
        /// </summary>
        public bool DeliveredAsAdditional;
    }
}
