/*
 * Command naming a customer by IdCustomer with optional restrictions; Restrictions starts null.
 */
namespace JalveTix.Customers
{
    using JalveTix.Command;

    public class ResetCampaignActivityRequest 
        : 
        ICommand
    {
        public long IdCustomer { get; set; }
        public ResetCampaignActivityRestrictions Restrictions { get; set; }

        public ResetCampaignActivityRequest()
        {	
        }
    }
}
