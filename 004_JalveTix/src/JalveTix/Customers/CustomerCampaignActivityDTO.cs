/*
 * Concrete activity DTO. Each constructor fills whichever of campaign and customer id it is given
 * and passes 0 for the other, keeping the base defaults for everything else.
 */
namespace JalveTix.Customers
{
    public class CustomerCampaignActivityDTO
        :
		CustomerCampaignActivityBase,
		IHaveCustomerId,
		IHaveCampaignId,
		IHaveTimeWindow
    {
		public CustomerCampaignActivityDTO() 
			: 
			base ( 0, 0 )
		{
		}
		
		public CustomerCampaignActivityDTO( long campaign_id ) 
			: 
			base ( campaign_id, 0 )
		{
		}
		
		public CustomerCampaignActivityDTO( long campaign_id, long customerId ) 
			: 
			base ( campaign_id, customerId )
		{
		}

		public CustomerCampaignActivityDTO(IHaveCampaignId campaign_id_reader) 
			: 
			base ( campaign_id_reader )
		{
        }
    }
}
