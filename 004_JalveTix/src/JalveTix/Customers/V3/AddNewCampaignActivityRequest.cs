/*
 * Serializable request types for adding a customer together with its first campaign activity.
 * AddNewCustomerRequest bundles an external id, common info, a locator list, key-value data and an
 * AddNewCampaignActivityRequest. Its constructor creates each of these, so none is null on a new
 * instance. AddNewCampaignActivityRequest in turn creates its own time window and schedule.
 */
using System;

namespace JalveTix.Customers.V3 {
	
	[Serializable]
	public class AddNewCampaignActivityRequest : IHaveTimeWindow, IHaveSegmentAttribute
	{
		public int?			Status									{ get; set; }
		public int?			List									{ get; set; }
		public long?		AssignedAgentId							{ get; set; }
		public ActivitySchedule ActivitySchedule	     			{ get; set; }
		public TimeWindow 	TimeWindow								{ get; set; }

		public DateTime? 	ValidFromDateTime						{ get; set; }	
		public DateTime? 	ValidUntilDateTime						{ get; set; }

		public long? 		TZShiftId								{ get; set; }
		/// <summary>
		/// Non-nullable here, unlike in CreateNewCampaignActivity and CampaignActivityChanges, so a
		/// value is always present.
		/// </summary>
		public int 			MaxContacts								{ get; set; }

		public string		SegmentAttribute						{ get; set; }
		public string		RequiredSkillAttribute					{ get; set; }
		public int 			Priority								{ get; set; }


		/// <summary>
		/// Sets status and list to 0, maximum contacts to 10 and priority to 0, with empty time
		/// window and schedule objects. The agent, validity dates, TZShiftId, segment and skill
		/// stay null.
		/// </summary>
		public AddNewCampaignActivityRequest()
		{
			Status 					= 0;
			List 					= 0;
			MaxContacts 			= 10;
			Priority 				= 0;
			this.TimeWindow 		= new TimeWindow();
			this.ActivitySchedule	= new ActivitySchedule();
		}
	}


	[Serializable]
	public class AddNewCustomerRequest
	{
		public ExternalCustomerId ExternalCustomerId			{ get; set; } 
		public SubmittedCustomerCommonInfoDTO SubmitedCustomerCommonInfo{ get; set; }
		public System.Collections.Generic.List<SubmitedLocatorDTO> Locators{ get; set; } 
		public CustomerKVDataDTO CustomerKVData					{ get; set; }

		public AddNewCampaignActivityRequest SubmitedCampaignActivity { get; set; }


		public AddNewCustomerRequest()
		{
			this.ExternalCustomerId = new ExternalCustomerId();
			this.SubmitedCustomerCommonInfo = new SubmittedCustomerCommonInfoDTO();
			// Starts empty rather than null, so locators can be added right away.
			Locators = new System.Collections.Generic.List<SubmitedLocatorDTO>();
			CustomerKVData = new CustomerKVDataDTO();
			SubmitedCampaignActivity = new AddNewCampaignActivityRequest();
		}
	}
}
