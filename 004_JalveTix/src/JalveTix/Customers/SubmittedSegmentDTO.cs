/*
 * Carries submitted segment settings. Compared with SegmentDTO, it has no segment id, current
 * quota, last run time or counters object.
 */
using System;

namespace JalveTix.Customers
{
    public class SubmittedSegmentDTO : IHaveCampaignId
    {
        #region Properties

        public long CampaignId { get; set; }

        public string Attribute { get; set; }

        public bool IsDefault { get; set; }

        public string Name { get; set; }

        public int Status { get; set; }

        public int Weight { get; set; }

        public int MaxQuota { get; set; }

        public int Priority { get; set; }

        public int SegmentType { get; set; }

        public string sQuery { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Only CampaignId is set explicitly; every other property keeps its type default, so
        /// strings are null and ints are 0.
        /// </summary>
        public SubmittedSegmentDTO()
        {
            CampaignId = 0;
        }

        public SubmittedSegmentDTO(long campaignId, string attribute)
        {
            CampaignId = campaignId;
            Attribute = attribute;
        }

        #endregion
    }
}
