/*
 * Holds a list of status values for a reset; StatusList starts null.
 */
namespace JalveTix.Customers
{
    using System.Collections.Generic;

    public class ResetCampaignActivityRestrictions
    {
        public IList<int> StatusList { get; set; }

        public ResetCampaignActivityRestrictions()
        {	
        }
    }
}
