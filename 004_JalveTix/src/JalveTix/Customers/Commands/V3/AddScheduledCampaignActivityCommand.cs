/*
 * Command that schedules a customer's activity within a campaign. It carries the requester,
 * customer and campaign, a scheduled time, a maximum time span and a delay between retries, plus
 * an optional agent, segment attribute, skill and priority.
 */
using System;
using JalveTix.Command;

namespace JalveTix.Customers.Commands.V3
{
	#region Customer To Schedule

    public class AddScheduledCampaignActivityCommand : ICommand
	{
        /// <summary>UserId for requester: agent or system</summary>
        public long RequesterUserId { get; set; }
        public long CustomerId { get; set; }
        public long CampaignId 		    { get; set; }

		public DateTime ScheduledOn 	{ get; set; }  // next date in system time
        public TimeSpan MaxTimeSpan     { get; set; }
		public TimeSpan DelayBetweenRetries 			{ get; set; }

        //Optional Data
        public long? AssignedAgentId			{ get; set; }

		public string		SegmentAttribute	{ get; set; }
		public string		RequiredSkillAttribute	{ get; set; }
		/// <summary>
		/// Nullable, unlike the other numeric fields, so a command can leave the priority unset.
		/// </summary>
		public int? 		Priority			{ get; set; }
	}

    #endregion
}
