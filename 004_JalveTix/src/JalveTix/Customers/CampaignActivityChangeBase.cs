/*
 * Describes changes to a customer's campaign activity, keyed by CampaignId and CustomerId. Unlike
 * AddNewCampaignActivityBase, MaxContacts and Priority are nullable and no constructor sets
 * defaults, so ActivitySchedule and TimeWindow start null.
 */
namespace JalveTix.Customers
{
    using System;
    using System.Collections.Generic;

    public class CampaignActivityChangeBase
		:
		IHaveCampaignId,
		IHaveTimeWindow,
		IHaveSegmentAttribute
    {
        public long CampaignId { get; set; }
        public long CustomerId { get; set; }
        public int? Status { get; set; }
        public int? List { get; set; }
        public long? AssignedAgentId { get; set; }
        public ActivitySchedule ActivitySchedule { get; set; }
        public TimeWindow TimeWindow { get; set; }
        public DateTime? ValidFromDateTime { get; set; }
        public DateTime? ValidUntilDateTime { get; set; }
        public long? TZShiftId { get; set; }
        public int? MaxContacts { get; set; }
        public long? SegmentId { get; set; }
        public string SegmentAttribute { get; set; }
        public string RequiredSkillAttribute { get; set; }
        public int? Priority { get; set; }

        /// <summary>
        /// For the JSON reader; the fields come from the JSON.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        protected CampaignActivityChangeBase()
        {
        }

        /// <summary>
        /// Both public constructors leave CustomerId at 0; callers set it afterwards.
        /// </summary>
        public CampaignActivityChangeBase(long campaign_id)
        {
            this.CampaignId = campaign_id;
        }

        /// <summary>
        /// Takes CampaignId from the reader once, at construction; a null reader throws.
        /// </summary>
        public CampaignActivityChangeBase(IHaveCampaignId campaign_id_reader)
        {
            this.CampaignId = campaign_id_reader.CampaignId;
        }
    }
}
