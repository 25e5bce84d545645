/*
 * Carries a segment's attribute string with its segment and campaign ids; the empty constructor
 * leaves both ids at 0 and the attribute null.
 */
using System;

namespace JalveTix.Customers
{
    public class SegmentAttributeDTO
    {
        public long SegmentId { get; set; }
        public long CampaignId { get; set; }
        public string Attribute { get; set; }
            
        public SegmentAttributeDTO()
        {
            SegmentId = 0;
            CampaignId = 0;
            Attribute = null;
        }

        public SegmentAttributeDTO(long segmentId, long campaignId, string attribute)
        {
            SegmentId = segmentId;
            CampaignId = campaignId;
            Attribute = attribute;
        }

    }
}
