/*
 * Has the same parts as SetCustomerRequest but is addressed by the internal CustomerId instead of
 * an external id. The constructor sets CustomerId 0 and creates every part, so none is null after
 * default construction.
 */
namespace JalveTix.Customers
{
    using System.Collections.Generic;

    public class UpdateCustomerRequest
    {
		public long CustomerId { get; set; }
		public ImportContextDTO CampaignImportContext { get; set; }
		public CustomerCommonInfoChangesDTO CustomerCommonInfoChanges { get; set; }
		public List<SubmitedLocatorDTO> Locators { get; set; }
		public CustomerKVDataDTO CustomerKVData { get; set; }
        public TimeWindowChange TimeWindowChange { get; set; }
        public CampaignActivityChangeRequest CampaignActivityChanges { get; set; }

		public UpdateCustomerRequest()
		{
			this.CustomerId = 0;
			this.CampaignImportContext = new ImportContextDTO();
            this.CustomerCommonInfoChanges = new CustomerCommonInfoChangesDTO();
			this.Locators = new List<SubmitedLocatorDTO>();
			this.CustomerKVData = new CustomerKVDataDTO();
            this.TimeWindowChange = new TimeWindowChange();
			// CampaignActivityChanges starts with CampaignId 0 and is not tied to
			// CampaignImportContext.CampaignId.
			this.CampaignActivityChanges = new CampaignActivityChangeRequest();
		}
	}
}
