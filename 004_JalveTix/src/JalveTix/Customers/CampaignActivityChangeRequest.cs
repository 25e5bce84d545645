/*
 * Makes CampaignActivityChangeBase usable as an ICommand. The parameterless constructor starts
 * with CampaignId 0 through the base's public constructor, not its protected JSON one.
 */
namespace JalveTix.Customers
{
    using JalveTix.Command;

    public class CampaignActivityChangeRequest 
        :
        CampaignActivityChangeBase,
        ICommand
    {
        public CampaignActivityChangeRequest() : base( 0 )
        {
        }

        public CampaignActivityChangeRequest(long campaign_id) :
            base(campaign_id)
        {
        }

        public CampaignActivityChangeRequest(IHaveCampaignId campaign_id_reader) :
            base(campaign_id_reader)
        {
        }
    }   
}
