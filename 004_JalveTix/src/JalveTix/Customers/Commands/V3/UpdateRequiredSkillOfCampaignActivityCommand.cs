/*
 * Command naming a requester, a customer and a campaign, plus a required-skill string for that
 * customer's campaign activity.
 */
using JalveTix.Command;

namespace JalveTix.Customers.Commands.V3
{
    public class UpdateRequiredSkillOfCampaignActivityCommand : ICommand
    {
        /// <summary>UserId for requester: agent or system</summary>
        public long RequesterUserId { get; set; }
        public long CustomerId { get; set; }
        public long CampaignId { get; set; }        
        public string RequiredSkill { get; set; }
    }
}
