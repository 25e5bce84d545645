/*
 * Request identified only by CustomerId, which defaults to 0.
 */
namespace JalveTix.Customers
{
    public class RemoeAllCustomerLocatorsRequest
    {
        public long CustomerId { get; set; }

        public RemoeAllCustomerLocatorsRequest()
        {
        }
    }
}
