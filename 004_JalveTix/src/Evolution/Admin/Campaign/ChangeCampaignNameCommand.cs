/*
 * Command carrying a campaign id and the name that campaign should take.
 */
using JalveTix.Command;

namespace Evolution.Admin.Campaign
{
    public class ChangeCampaignNameCommand : ICommand
    {
	    public long CampaignId { get; set; }

        public string NewName { get; set; }
        
    }
}
