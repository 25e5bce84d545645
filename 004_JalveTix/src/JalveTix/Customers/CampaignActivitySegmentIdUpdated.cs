/*
 * Domain event recording a customer's campaign activity moving to a new segment. OldSegmentId
 * stays null when the caller omits the previous segment id.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CampaignActivitySegmentIdUpdated : DomainEventBase, IDomainEvent
    {
        public long SegmentId { get; set; }
        public long? OldSegmentId { get; set; }
        public long CustomerId { get; set; }
        public long CampaignId { get; set; }

        public CampaignActivitySegmentIdUpdated(long customerId, long campaignId, long new_segment_id, long? old_segment_id = null)
        {
            CustomerId = customerId;
            CampaignId = campaignId;
            SegmentId = new_segment_id;
            OldSegmentId = old_segment_id;
        }
    }
}
