/*
 * Plain holder of activity conditions for one customer. Priority is the only non-nullable value
 * and defaults to 0; segment and skill are named AttrSegment and AttrSkill, not SegmentAttribute
 * and RequiredSkillAttribute as in the activity types.
 */
namespace JalveTix.Customers
{
	using System;
	using System.Collections.Generic;
	
	public class CampaignActivityCustomerConditions 
	{
		public int? Status { get; set; }
		public int? List { get; set; }
        public long? AssignedAgentId { get; set; }
        public DateTime? ScheduledOn { get; set; }
		public TimeWindow TimeWindow { get; set; }
        public int? MaxContacts { get; set; }
        public DateTime? ValidFromDateTime { get; set; }
        public DateTime? ValidUntilDateTime { get; set; }
        public string AttrSegment { get; set; }
        public int Priority { get; set; }
        public string AttrSkill { get; set; }
        public long? TZShiftId { get; set; }
	}
}
