/*
 * Data for creating a campaign activity for one campaign and customer. It has no constructor, and
 * MaxContacts and Priority are nullable here. Every field except the two long ids therefore starts
 * null, including the schedule and time window.
 */
using System;
using System.Collections.Generic;

namespace JalveTix.Customers.V3 {
	
	public class CreateNewCampaignActivity : IHaveTimeWindow, IHaveSegmentAttribute
	{
		public long 				CampaignId				 { get; set; }
		public long 				CustomerId				 { get; set; }

		public int?					Status					 { get; set; }
		public int?					List					 { get; set; }		
		public long?				AssignedAgentId			 { get; set; }

		public ActivitySchedule		ActivitySchedule     { get; set; }
		public TimeWindow			TimeWindow				 { get; set; }

		public DateTime?			ValidFromDateTime		 { get; set; }
		public DateTime?			ValidUntilDateTime		 { get; set; }

		public long? 				TZShiftId				 { get; set; }
		public int?  				MaxContacts				 { get; set; }

		public string				SegmentAttribute		 { get; set; }
		public string				RequiredSkillAttribute	 { get; set; }
		public int?					Priority				 { get; set; }


	}
}
