/*
 * Customer payload keyed by ExternalCustomerId: import context, common-info changes, locators,
 * key/value data, a time-window change and activity changes. The constructor creates every part,
 * so none is null after default construction.
 */
namespace JalveTix.Customers
{
    using System.Collections.Generic;

    public class SetCustomerRequest
	{
        public ExternalCustomerId ExternalCustomerId { get; set; }
		public ImportContextDTO CampaignImportContext { get; set; }
		public CustomerCommonInfoChangesDTO CustomerCommonInfoChanges { get; set; }
		public List<SubmitedLocatorDTO> Locators { get; set; }
		public CustomerKVDataDTO CustomerKVData { get; set; }
        public TimeWindowChange TimeWindowChange { get; set; }
        public CampaignActivityChangeRequest CampaignActivityChanges { get; set; }

		public SetCustomerRequest()
		{
            this.ExternalCustomerId = new ExternalCustomerId();
			this.CampaignImportContext = new ImportContextDTO();
			this.CustomerCommonInfoChanges = new CustomerCommonInfoChangesDTO();
			this.Locators = new List<SubmitedLocatorDTO>();
			this.CustomerKVData = new CustomerKVDataDTO();
            this.TimeWindowChange = new TimeWindowChange();
			// The activity changes start with CampaignId 0; unlike AddNewCustomerRequest, nothing
			// copies the campaign from ExternalCustomerId here.
			this.CampaignActivityChanges = new CampaignActivityChangeRequest();
		}
	}
}
