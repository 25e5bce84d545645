/*
 * Command to change one customer's common info. The constructor sets CustomerId 0 and an empty
 * changes object, so CustomerCommonInfoChanges is not null after default construction.
 */
namespace JalveTix.Customers
{
    using JalveTix.Command;

    public class UpdateCustomerCommonInfoRequest 
        : 
        ICommand
    {
        public long CustomerId { get; set; }
        public CustomerCommonInfoChangesDTO CustomerCommonInfoChanges { get; set; }

        public UpdateCustomerCommonInfoRequest()
        {
            this.CustomerId = 0;
            this.CustomerCommonInfoChanges = new CustomerCommonInfoChangesDTO();
        }
    }
}
