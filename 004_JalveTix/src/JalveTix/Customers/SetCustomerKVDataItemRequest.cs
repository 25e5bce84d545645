/*
 * Command to set one key/value item for a customer on behalf of a requesting user.
 */
namespace JalveTix.Customers
{
    using System.ComponentModel.DataAnnotations;
    using JalveTix.Command;

    public class SetCustomerKVDataItemRequest 
        : 
        ICommand,
        IHaveRequesterUserId,
        IHaveCustomerId
    {
        public long RequesterUserId { get; set; }
        public long CustomerId { get; set; }
        
        /// <summary>
        /// Key is required and at most 40 characters; Value is at most 250 and may be null. The
        /// attributes take effect only where DataAnnotations validation runs.
        /// </summary>
        [
        Required,
        StringLength(40)
        ]
        public string Key { get; set; }
        
        [
        StringLength(250)
        ]
        public string Value { get; set; }

        public SetCustomerKVDataItemRequest()
        {
            this.CustomerId = 0;
        }
    }
}
