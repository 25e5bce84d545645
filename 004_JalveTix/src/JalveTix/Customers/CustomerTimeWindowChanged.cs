/*
 * Domain event carrying a customer's new time window. Only the two-argument constructor sets
 * EventName, and the parameterless one leaves it as DomainEventBase sets it.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CustomerTimeWindowChanged : DomainEventBase, IHaveTimeWindow, IHaveCustomerId
    {
        public long CustomerId { get; set; }

        public TimeWindow TimeWindow { get; set; }

        public CustomerTimeWindowChanged()
        {
        }

        public CustomerTimeWindowChanged(long customer_id, TimeWindow tw)
        {
            EventName = "CustomerTimeWindowChanged";
            CustomerId = customer_id;
            TimeWindow = tw;
        }
    }
}
