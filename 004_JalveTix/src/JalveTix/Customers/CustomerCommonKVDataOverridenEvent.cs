/*
 * Domain events about a customer's key/value data. Overriden and Updated each carry a full
 * CustomerKVDataDTO and the id of the requesting user. Removed carries only the key names, and
 * Cleared only the customer id.
 */
using System.Collections.Generic;
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CustomerKVDataOverriden : DomainEventBase
    {
        public long RequesterUserId { get; set; }
        public long CustomerId { get; set; }
        public CustomerKVDataDTO Overrided { get; set; }
    }

    public class CustomerKVDataUpdated : DomainEventBase
    {
        public long RequesterUserId { get; set; }
        public long CustomerId { get; set; }
        public CustomerKVDataDTO Updated { get; set; }
    }

    public class CustomerKVDataRemoved : DomainEventBase
    {
        public long CustomerId { get; set; }
        public List<string> RemovedKeys { get; set; }
    }

    public class CustomerKVDataCleared : DomainEventBase
    {
        public long CustomerId { get; set; }
    }
}
