/*
 * Command to change one customer's time window; the constructor sets CustomerId 0 and creates an
 * empty TimeWindowChange.
 */
namespace JalveTix.Customers
{
    using JalveTix.Command;

    public class UpdateCustomerTimeWindowRequest
        :
        ICommand
    {
        public long CustomerId { get; set; }
        public TimeWindowChange TimeWindowChange { get; set; }

        public UpdateCustomerTimeWindowRequest()
        {
            this.CustomerId = 0;
            this.TimeWindowChange = new TimeWindowChange();
        }
    }
}
