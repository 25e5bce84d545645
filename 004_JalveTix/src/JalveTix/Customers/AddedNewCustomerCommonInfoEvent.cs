/*
 * Domain event pairing a customer id with the common info recorded when that customer was added.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class AddedNewCustomerCommonInfoEvent : DomainEventBase
    {
        public long CustomerId { get; set; }

        public CustomerCommonInfoChangesDTO NewInfo { get; set; }
    }
}
