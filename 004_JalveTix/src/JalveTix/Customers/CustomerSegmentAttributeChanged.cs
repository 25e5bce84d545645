/*
 * Domain event recording that a customer's segment attribute in a campaign changed. It keeps the
 * previous attribute and segment id beside the new attribute. Both constructors set the same
 * EventName.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CustomerSegmentAttributeChanged : DomainEventBase, IHaveCustomerSegmentAttribute, IHaveSegmentAttribute,
        IHaveCustomerId, IHaveCampaignId
    {
        public long CampaignId { get; set; }

        public long CustomerId { get; set; }

        public long? OldSegmentId { get; set; }

        public string SegmentAttribute { get; set; }

        public string OldSegmentAttribute { get; set; }


        public CustomerSegmentAttributeChanged()
        {
            EventName = "CustomerSegmentAttributeChanged";
        }


        public CustomerSegmentAttributeChanged(long campaign_id, long customer_id, string segment_attribute,
            string old_segment_attribute, long? old_segment_id)
        {
            EventName = "CustomerSegmentAttributeChanged";
            CampaignId = campaign_id;
            CustomerId = customer_id;
            SegmentAttribute = segment_attribute;
            OldSegmentAttribute = old_segment_attribute;
            OldSegmentId = old_segment_id;
        }

        /// <summary>
        /// Nulls become "(empty)", and a null OldSegmentId becomes 0. Example: customer 5, campaign
        /// 3, attribute "B", no old attribute and no old segment give "5 at 3, B &lt;= (empty), 0 "
        /// followed by the base text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} at {1}, {2} <= {3}, {4} {5}", CustomerId, CampaignId,
                SegmentAttribute ?? "(empty)", OldSegmentAttribute ?? "(empty)", OldSegmentId ?? 0, base.ToString());
        }
    }
}
