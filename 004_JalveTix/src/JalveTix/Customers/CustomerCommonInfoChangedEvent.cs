/*
 * Domain event pairing a customer id with a set of changes to that customer's common info.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CustomerCommonInfoChangedEvent : DomainEventBase
    {
        public long CustomerId { get; set; }

        public CustomerCommonInfoChangesDTO Changes { get; set; }
    }
}
