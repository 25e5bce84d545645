/*
 * Domain event carrying the full list of submitted locators that replaced a customer's previous
 * locators.
 */
using System.Collections.Generic;
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CustomerLocatorsOverrided : DomainEventBase
    {
        public long CustomerId { get; set; }
        public List<SubmitedLocatorDTO> Overrided { get; set; }
    }
}
