using JalveTix.Command;

namespace JalveTix.Customers.Commands.V3
{
    /// <summary>
    /// Unlike the scheduled form, this carries no time, retry or routing data.
    /// </summary>
    public class AddUnscheduledCampaignActivityCommand : ICommand
    {
        /// <summary>UserId for requester: agent or system</summary>
        public long RequesterUserId { get; set; }
        public long CustomerId { get; set; }
        public long CampaignId { get; set; }

        //Optional Data
        public long? AssignedAgentId { get; set; }
    }
}
