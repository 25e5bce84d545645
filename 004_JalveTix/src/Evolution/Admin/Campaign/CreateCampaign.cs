/*
 * Command carrying only the name for a new campaign.
 */
using JalveTix.Command;

namespace Evolution.Admin.Campaign
{
    public class CreateCampaign : ICommand
    {
        public string Name { get; set; }
        
    }
}
