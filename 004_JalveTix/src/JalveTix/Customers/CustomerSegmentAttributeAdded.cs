/*
 * Domain event recording that a segment attribute was added for a customer within a campaign. Both
 * constructors set the same EventName, so an instance built through the parameterless one is named
 * too.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CustomerSegmentAttributeAdded : DomainEventBase, IHaveCustomerSegmentAttribute, IHaveSegmentAttribute,
        IHaveCustomerId, IHaveCampaignId
    {
        public long CampaignId { get; set; }

        public long CustomerId { get; set; }

        public string SegmentAttribute { get; set; }


        public CustomerSegmentAttributeAdded()
        {
            EventName = "CustomerSegmentAttributeAdded";
        }


        public CustomerSegmentAttributeAdded(long campaign_id, long customer_id,
            string segment_attribute)
        {
            EventName = "CustomerSegmentAttributeAdded";
            CampaignId = campaign_id;
            CustomerId = customer_id;
            SegmentAttribute = segment_attribute;
        }
    }
}
