/*
 * Request to set a new start and end time, each a TimeSpan, for one customer on behalf of a
 * requester.
 */
using System;
using JalveTix.Command;

namespace JalveTix.Customers.Commands.V3
{
    public class UpdateCustomerTimeWindowRequest : ICommand, IHaveRequesterUserId, IHaveCustomerId
    {
        /// <summary>UserId for requester: agent or system</summary>
        public long RequesterUserId { get; set; }

		public long CustomerId		{ get; set; }

		public TimeSpan NewStartTime	{ get; set; }
		public TimeSpan NewEndTime		{ get; set; }

        public UpdateCustomerTimeWindowRequest()
        {
            // Zero is already the default for long, so this line only makes the starting customer
            // id explicit.
            CustomerId = 0;
           }
    }
}
