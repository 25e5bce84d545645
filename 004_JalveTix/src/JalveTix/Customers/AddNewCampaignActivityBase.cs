/*
 * Carries the campaign-activity fields sent when a customer is added to a campaign. Every
 * constructor runs the parameterless one first, so MaxContacts 10, Priority 0 and a default
 * ActivitySchedule are set before CampaignId is filled in.
 */
namespace JalveTix.Customers
{
    using System;
    using System.Collections.Generic;

    public class AddNewCampaignActivityBase
		:
		IHaveCampaignId,
		IHaveTimeWindow,
		IHaveSegmentAttribute
    {
        public Int64 CampaignId { get; set; }
        public bool? IsActive { get; set; }
        public int? Status { get; set; }
        public int? List { get; set; }
        public Int64? AssignedAgentId { get; set; }
        public ActivitySchedule ActivitySchedule { get; set; }
        public TimeWindow TimeWindow { get; set; }
        public DateTime? ValidFromDateTime { get; set; }
        public DateTime? ValidUntilDateTime { get; set; }
        public long? TZShiftId { get; set; }
        public int MaxContacts { get; set; }
        public string SegmentAttribute { get; set; }
        public string RequiredSkillAttribute { get; set; }
        public int Priority { get; set; }

        /// <summary>
        /// TimeWindow and the nullable fields stay null; ActivitySchedule gets ScheduledOn =
        /// DateTime.MinValue with the 60 and 15 minute defaults.
        /// </summary>
        public AddNewCampaignActivityBase()
        {
            this.CampaignId = 0;
            this.MaxContacts = 10;
            this.Priority = 0;
            this.ActivitySchedule = new ActivitySchedule();
        }

        public AddNewCampaignActivityBase(Int64 campaign_id)
            : this()
        {
            this.CampaignId = campaign_id;
        }

        /// <summary>
        /// Reads CampaignId once from the reader, so later changes to the reader are not seen; a
        /// null reader throws.
        /// </summary>
        public AddNewCampaignActivityBase(IHaveCampaignId campaign_id_reader)
            : this()
        {
            this.CampaignId = campaign_id_reader.CampaignId;
        }
    }
}
