/*
 * Defines three requests for reading customer data: by numeric customer id, by external customer
 * id, and a campaign's customer structure. The two query types state their result DTO through
 * IQuery.
 */
using JalveTix.Query;

namespace JalveTix.Customers.Commands
{
	public class GetCustomerRequest : IQuery<CustomerDTO>
	{
		public long	CustomerId { get; set; }

		public GetCustomerRequest() { }

		public GetCustomerRequest(long customerId) {
			CustomerId = customerId;
		}
	}

	public class GetCustomerByExternalIdCommand
	{
		public ExternalCustomerId ExternalCustomerId { get; set; }

		public GetCustomerByExternalIdCommand()
		{
			// After default construction the external id is never null, so its fields can be set
			// directly.
			this.ExternalCustomerId = new ExternalCustomerId();
		}
	}

	public class GetCustomerStructureRequest : IQuery<CustomerStructureDTO>
	{
		public long CampaignId { get; set; }

		public GetCustomerStructureRequest() { }

		public GetCustomerStructureRequest(long campaignId) {
			CampaignId = campaignId;
		}
	}
}
