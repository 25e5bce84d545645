/*
 * Activity DTO whose only constructor requires both the campaign id and the customer id.
 */
namespace JalveTix.Customers
{
	using JalveTix.Customers;

	public class DefaultCustomerCampaignActivityDTO : CustomerCampaignActivityDTO
	{
		public DefaultCustomerCampaignActivityDTO(long campaignId, long customerId) : base(campaignId, customerId)
		{
		}
	}
}
