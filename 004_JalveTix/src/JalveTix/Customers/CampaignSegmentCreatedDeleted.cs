/*
 * Pairs of types for a segment being created in or deleted from a campaign. The two
 * DomainEventBase types set EventName in their parameterless constructors. Their two-argument
 * constructors chain to those with this(), so every instance carries the name. The Notify types
 * hold the same campaign and segment ids through the same interfaces, but they are not domain
 * events and set no name.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CampaignSegmentCreated : DomainEventBase, IHaveSegmentId, IHaveCampaignId
    {
        public long CampaignId { get; set; }

        public long SegmentId { get; set; }

        public CampaignSegmentCreated()
        {
            EventName = "CampaignSegmentCreated";
        }

        /// <summary>
        /// Chaining with this() is what sets EventName. Without it the name would stay at whatever
        /// DomainEventBase assigns.
        /// </summary>
        public CampaignSegmentCreated(long campaign_id, long segment_id)
            : this()
        {
            CampaignId = campaign_id;
            SegmentId = segment_id;
        }
    }

    public class NotifyCampaignSegmentCreated : IHaveSegmentId, IHaveCampaignId
    {
        public long CampaignId { get; set; }

        public long SegmentId { get; set; }

        public NotifyCampaignSegmentCreated()
        {
        }

        public NotifyCampaignSegmentCreated(long campaign_id, long segment_id)
        {
            CampaignId = campaign_id;
            SegmentId = segment_id;
        }
    }

    public class CampaignSegmentDeleted : DomainEventBase, IHaveSegmentId, IHaveCampaignId
    {
        public long CampaignId { get; set; }

        public long SegmentId { get; set; }

        public CampaignSegmentDeleted()
        {
            EventName = "CampaignSegmentDeleted";
        }

        public CampaignSegmentDeleted(long campaign_id, long segment_id)
            : this()
        {
            CampaignId = campaign_id;
            SegmentId = segment_id;
        }
    }

    public class NotifyCampaignSegmentDeleted : IHaveSegmentId, IHaveCampaignId
    {
        public long CampaignId { get; set; }

        public long SegmentId { get; set; }

        public NotifyCampaignSegmentDeleted()
        {
        }

        public NotifyCampaignSegmentDeleted(long campaign_id, long segment_id)
        {
            CampaignId = campaign_id;
            SegmentId = segment_id;
        }
    }
}
