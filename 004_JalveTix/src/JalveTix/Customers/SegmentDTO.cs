/*
 * Describes one campaign segment with its settings, quotas, query, last run time and a nested
 * counters object. Status and SegmentType hold plain ints, compared against the static fields of
 * StatusEnum and TypeEnum. Every constructor leaves SegmentCounters non-null, so callers can write
 * into it directly, as AsSegmentDTO does.
 */
using System;

namespace JalveTix.Customers
{
    public class SegmentDTO : IHaveCampaignId, IHaveSegmentId
    {
        #region Properties

        public long SegmentId { get; set; }

        public long CampaignId { get; set; }

        public string Attribute { get; set; }

        public bool IsDefault { get; set; }

        public string Name { get; set; }

        public int Status { get; set; }

        public int Weight { get; set; }

        public int CurrentQuota { get; set; }

        public int MaxQuota { get; set; }

        public int Priority { get; set; }

        public int SegmentType { get; set; }

        public string sQuery { get; set; }

	    public Nullable<DateTime> LastRunDateTime { get; set; }

        public SegmentCountersDTO SegmentCounters { get; set; }

        /// <summary>
        /// Static int fields rather than an enum, so int statuses compare to them directly, as
        /// GetOutboundSkillCounters does with its segment status argument; a status of 0 matches
        /// none of them.
        /// </summary>
        public class StatusEnum
        {
            public static int Active = 1;
            public static int Inactive = 2;
            public static int Deleted = 3;
        }

        public class TypeEnum
        {
            public static int Static = 1;
            public static int Dynamic = 2;
        }

        #endregion

        #region Constructors

        public SegmentDTO()
        {
            SegmentId = 0;
            CampaignId = 0;
            SegmentCounters = new SegmentCountersDTO();
        }

        public SegmentDTO(long segmentId, long campaignId, string attribute)
        {
            SegmentId = segmentId;
            CampaignId = campaignId;
            Attribute = attribute;
            SegmentCounters = new SegmentCountersDTO();
        }

        /// <summary>
        /// Copies the scalar fields but shares the source's SegmentCounters object, so counter
        /// changes made through either segment are seen by both.
        /// </summary>
        public SegmentDTO(SegmentDTO segment)
        {
            SegmentId = segment.SegmentId;
            CampaignId = segment.CampaignId;
            Attribute = segment.Attribute;
            IsDefault = segment.IsDefault;
            Name = segment.Name;
            Status = segment.Status;
            Weight = segment.Weight;
            CurrentQuota = segment.CurrentQuota;
            MaxQuota = segment.MaxQuota;
            Priority = segment.Priority;
            SegmentType = segment.SegmentType;
            SegmentCounters = segment.SegmentCounters;
            sQuery = segment.sQuery;
            LastRunDateTime = segment.LastRunDateTime;

            SegmentCounters = segment.SegmentCounters;
        }

        #endregion
    }
}
