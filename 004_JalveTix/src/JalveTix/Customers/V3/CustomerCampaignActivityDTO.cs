/*
 * Read model for a customer's activity in a campaign. CustomerCampaignActivityDTO links an
 * activity id, customer and campaign ids and a row number to the CampaignActivityDTO holding the
 * activity's settings. DefaultCustomerCampaignActivityDTO fills those settings with fixed values
 * for a given campaign and customer, and leaves ActivityId and RowNum null.
 */
using System;
using System.Collections.Generic;
using JalveTix.Query;

namespace JalveTix.Customers.V3 {

	public class CustomerCampaignActivityDTO : IHaveCampaignId, IHaveCustomerId, IPagedResult
	{
		public string				ActivityId				{ get; set; }
		public long 				CustomerId				{ get; set; }
		public long 				CampaignId				{ get; set; }
		public CampaignActivityDTO 	CampaignActivity { get; set; }
        /// <summary>
        /// Nullable row number; the default DTO leaves it null.
        /// </summary>
        public long? RowNum { get; set; }
	}


	public class CampaignActivityDTO : IHaveTimeWindow, IHaveSegmentAttribute
	{
		/// <summary>
		/// Present in the read model only; none of the create, add or change types carries it.
		/// </summary>
		public bool?				IsActive				{ get; set; }
		public int?					Status					{ get; set; }
		public int?					List					{ get; set; }
		public long?				AssignedAgentId			{ get; set; }

		public ActivitySchedule		ActivitySchedule     { get; set; }
		public TimeWindow			TimeWindow				{ get; set; }

		public DateTime?			ValidFromDateTime		{ get; set; }
		public DateTime?			ValidUntilDateTime		{ get; set; }

		public long? 				TZShiftId				{ get; set; }
		public int  				MaxContacts				{ get; set; }

		public long?				SegmentId				{ get; set; }
		public string				SegmentAttribute		{ get; set; }
		public string				RequiredSkillAttribute	{ get; set; }
		public int					Priority				{ get; set; }
        
        public DateTime? LastUpdatedOn { get;  set; }
    }

    public class DefaultCustomerCampaignActivityDTO : CustomerCampaignActivityDTO
    {
        /// <summary>
        /// Unlike AddNewCampaignActivityRequest, the schedule and time window here are null rather
        /// than empty objects. AssignedAgentId is 0 rather than null. IsActive, SegmentId and
        /// LastUpdatedOn are not set and stay null.
        /// </summary>
        public DefaultCustomerCampaignActivityDTO(long campaignId, long customerId)
        {
            base.CampaignId = campaignId;
            base.CustomerId = customerId;

            this.CampaignActivity = new CampaignActivityDTO();

            this.CampaignActivity.Status = 0;
            this.CampaignActivity.List = 0;
            this.CampaignActivity.AssignedAgentId = 0; //Default: Not Assigned
            this.CampaignActivity.ActivitySchedule = null;
            this.CampaignActivity.TimeWindow = null;

            this.CampaignActivity.ValidFromDateTime = null;
            this.CampaignActivity.ValidUntilDateTime = null;

            this.CampaignActivity.TZShiftId = null;
            this.CampaignActivity.MaxContacts = 10;

            this.CampaignActivity.SegmentAttribute = null;
            this.CampaignActivity.RequiredSkillAttribute = null;
            this.CampaignActivity.Priority = 0;
        }
    }
}
