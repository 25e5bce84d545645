/*
 * Domain event recording a customer's removal. Only the one-argument constructor sets EventName,
 * and the parameterless one leaves the base value.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CustomerRemoved : DomainEventBase, IHaveCustomerId
    {
        public long CustomerId { get; set; }

        public CustomerRemoved()
        {
        }

        public CustomerRemoved(long customer_id)
        {
            EventName = "CustomerRemoved";
            CustomerId = customer_id;
        }
    }
}
