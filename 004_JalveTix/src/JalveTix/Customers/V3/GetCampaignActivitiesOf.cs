/*
 * Query for the campaign activities of one customer, keyed only by CustomerId.
 */
using System.Collections.Generic;
using JalveTix.Query;

namespace JalveTix.Customers.V3 {
	public class GetCampaignActivitiesOf : IQuery<IEnumerable<CustomerCampaignActivityDTO>>
	{
		///<returns>IEnumerable of <see cref="CustomerCampaignActivityDTO"/></returns>

		public long CustomerId			{ get; set; }
	}
}
