/*
 * Update message for one activity id that can carry close details, a set of changes, or both.
 * CampaignActivityChanges makes every setting nullable, including MaxContacts, Priority and
 * SegmentId, so any of them can be left null in a change.
 */
using System;

namespace JalveTix.Customers.V3 {
	public class UpdateCampaignActivity
	{
		public string								ActivityId				{ get; set; }
		public CampaignActivityClose  				CampaignActivityClose   { get; set; }
		public CampaignActivityChanges				CampaignActivityChanges	{ get; set; }
	}

	public class CampaignActivityChanges : IHaveTimeWindow, IHaveSegmentAttribute
	{
		public int?			Status									{ get; set; }
		public int?			List									{ get; set; }
		public long?		AssignedAgentId							{ get; set; }
		public ActivitySchedule ActivitySchedule					{ get; set; }
		public TimeWindow	TimeWindow								{ get; set; }

		public DateTime?	ValidFromDateTime						{ get; set; }	
		public DateTime?	ValidUntilDateTime						{ get; set; }

		public long?		TZShiftId								{ get; set; }
		public int?			MaxContacts								{ get; set; }

		public long?		SegmentId								{ get; set; }
		public string		SegmentAttribute						{ get; set; }
		public string		RequiredSkillAttribute					{ get; set; }
		public int?			Priority								{ get; set; }
	}
}
