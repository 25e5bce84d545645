/*
 * Query for the campaign activities of one customer, with a batch size. BatchSize is a long, but
 * both argument constructors take an int.
 */
using System.Collections.Generic;

using JalveTix.Query;
using JalveTix.Customers.V3;

namespace JalveTix.Customers.Queries
{
     public class QueryCustomerActivitiesOfCustomer : IQuery<IEnumerable<CustomerCampaignActivityDTO>>
    {
        public long CustomerId { get; set; }
        public long BatchSize { get; set; }

        /// <summary>
        /// Defaults to customer 0 and a batch size of 100.
        /// </summary>
        public QueryCustomerActivitiesOfCustomer()
        {
            CustomerId = 0;
            BatchSize = 100;
        }

        /// <summary>
        /// Copies only the customer id from any IHaveCustomerId, which must not be null.
        /// </summary>
        public QueryCustomerActivitiesOfCustomer(IHaveCustomerId customer, int batch_size)
        {
            CustomerId = customer.CustomerId;
            BatchSize = batch_size;
        }

        public QueryCustomerActivitiesOfCustomer(long customer_id, int batch_size)
        {
            CustomerId = customer_id;
            BatchSize = batch_size;
        }
    }
}
