/*
 * Names a customer and its replacement key/value data; Override starts null.
 */
namespace JalveTix.Customers
{
    public class OverrideCustomerKVDataRequest
    {
        public long CustomerId { get; set; }
        public CustomerKVDataDTO Override { get; set; }

        public OverrideCustomerKVDataRequest()
        {
        }
    }
}
