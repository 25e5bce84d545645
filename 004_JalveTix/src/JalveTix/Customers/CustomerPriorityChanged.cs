/*
 * Domain event with a customer's new priority. Its single constructor sets EventName, the id and
 * the priority together.
 */
using JalveTix.Types.Event;

namespace JalveTix.Customers
{
    public class CustomerPriorityChanged : DomainEventBase, IHaveCustomerId
    {
        public long CustomerId { get; set; }

        public int Priority { get; set; }

        public CustomerPriorityChanged(long customer_id, int prio)
        {
            EventName = "CustomerPriorityChanged";
            CustomerId = customer_id;
            Priority = prio;
        }
    }
}
