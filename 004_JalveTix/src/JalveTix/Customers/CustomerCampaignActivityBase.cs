/*
 * Extends the add-activity fields with the customer the activity belongs to and a SegmentId.
 */
namespace JalveTix.Customers
{
    using System.Collections.Generic;

    public class CustomerCampaignActivityBase
        :
        AddNewCampaignActivityBase,
        IHaveCampaignId,
        IHaveTimeWindow,
        IHaveSegmentAttribute,
        IHaveCustomerId
	{
        public long CustomerId { get; set; }
        /// <summary>
        /// Status and List here are non-nullable and hide the base's nullable ones; code holding
        /// the object as AddNewCampaignActivityBase reads the base properties, which are separate
        /// values.
        /// </summary>
        public int Status { get; set; }
        public int List { get; set; }
        public long SegmentId { get; set; }

		public CustomerCampaignActivityBase( long campaign_id, long customer_id )
            :
            base ( campaign_id )
		{
			this.CustomerId = customer_id;
		}

        public CustomerCampaignActivityBase(IHaveCampaignId campaign_id_reader)
            :
            base(campaign_id_reader)
        {
			this.CustomerId = 0;
        }
    }
}
