/*
 * Bundles what is submitted to add one customer: external id, import context, common info,
 * locators, key/value data and the first campaign activity. The constructor creates every part, so
 * none is null after default construction.
 */
namespace JalveTix.Customers
{
    using System.Collections.Generic;

    public class AddNewCustomerRequest
    {
        public ExternalCustomerId ExternalCustomerId { get; set; }
        public ImportContextDTO ImportContext { get; set; }
        public SubmittedCustomerCommonInfoDTO SubmitedCustomerCommonInfo { get; set; }
        public List<SubmitedLocatorDTO> Locators { get; set; }
        public CustomerKVDataDTO CustomerKVData { get; set; }
        public AddNewCampaignActivityRequest SubmitedCampaignActivity { get; set; }

        public AddNewCustomerRequest()
        {
			this.ExternalCustomerId = new ExternalCustomerId();
            this.ImportContext = new ImportContextDTO();
            this.SubmitedCustomerCommonInfo = new SubmittedCustomerCommonInfoDTO();
            this.Locators = new List<SubmitedLocatorDTO>();
            this.CustomerKVData = new CustomerKVDataDTO();
            // Must follow the ExternalCustomerId line: the activity takes that object's CampaignId
            // once, here, and does not follow later changes to it.
            this.SubmitedCampaignActivity = new AddNewCampaignActivityRequest(this.ExternalCustomerId.CampaignId);
        }
    }
}
