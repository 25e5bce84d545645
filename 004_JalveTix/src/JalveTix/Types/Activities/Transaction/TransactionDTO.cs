/*
 * Plain record of one transaction with its customer, service, campaign, segment, agent and
 * disposition ids. It also holds timing and scheduling values, the origin and time zone details.
 */
using System;

namespace JalveTix.Types.Activities.Transaction
{
    public class TransactionDTO
    {
        public long TransactionId { get; set; }

        public long CustomerId { get; set; }

        public long ServiceId { get; set; }

        public long CampaignId { get; set; }

        public long SegmentId { get; set; }

        /// <summary>
        /// Start, end and schedule times are nullable and may be absent, while CreationTime is not
        /// nullable.
        /// </summary>
        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        public long Status { get; set; }

        public long AgentId { get; set; }

        public long DispositionId { get; set; }

        public DateTime? ScheduledOn { get; set; }

        public DateTime? PreviousSchedule { get; set; }

        public long WrapupTime { get; set; }

        public long ExcededWrapupTime { get; set; }

        public long QueueTime { get; set; }

        public long Contacted { get; set; }

        public DateTime CreationTime { get; set; }

        public int Origin { get; set; }

        /// <summary>
        /// Nullable, unlike the plain long ids above. AgentSessionId, LocalShift and DBRTime are
        /// nullable too.
        /// </summary>
        public long? OriginalTransacionId { get; set; }

        public long? AgentSessionId { get; set; }

        public string Remarks { get; set; }

        public string ExternalId { get; set; }
        
        public string SkillAttr { get; set; }

        public long SkillId { get; set; }

        public string OlsonName { get; set; }

        public long? LocalShift { get; set; }

        public long? DBRTime { get; set; }
    }
}
