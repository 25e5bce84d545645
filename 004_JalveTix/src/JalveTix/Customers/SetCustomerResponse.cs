/*
 * Returns the external id, the internal CustomerId and the import result for a customer.
 */
namespace JalveTix.Customers
{
    public class SetCustomerResponse
    {
        public ExternalCustomerId ExternalCustomerId { get; set; }
		public long CustomerId { get; set; }
		public ImportCampaign.V2.EImportingResult Result { get; set; }
	}
}
