/*
 * Domain event recording that a campaign activity was added for a customer. Both public
 * constructors seed Event with only the campaign id, given directly or read from an
 * IHaveCampaignId. The protected constructor leaves every field for the JSON reader to fill.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CampaignActivityAdded : DomainEventBase, IHaveCustomerId
    {
        public long CustomerId { get; set; }

        public AddNewCampaignActivityBase Event { get; set; }

        /// <summary>
        /// For the JSON reader of stored events; the fields come from the JSON.
        /// </summary>
        [Newtonsoft.Json.JsonConstructor]
        protected CampaignActivityAdded()
        {
        }

        public CampaignActivityAdded(long campaign_id, long customer_id)
        {
            CustomerId = customer_id;
            Event = new AddNewCampaignActivityBase(campaign_id);
        }

        public CampaignActivityAdded(IHaveCampaignId campaign_id_reader, long customer_id)
        {
            CustomerId = customer_id;
            Event = new AddNewCampaignActivityBase(campaign_id_reader);
        }
    }
}
