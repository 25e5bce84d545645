/*
 * Names a customer, the requesting user and a replacement list of locators; the constructor leaves
 * Override null, so the list has to be supplied separately.
 */
namespace JalveTix.Customers
{
    using System.Collections.Generic;

    public class OverrideCustomerLocatorsRequest
        : 
        IHaveRequesterUserId,
        IHaveCustomerId
    {
        public long RequesterUserId { get; set; }
        public long CustomerId { get; set; }
        public List<SubmitedLocatorDTO> Override { get; set; }

        public OverrideCustomerLocatorsRequest()
        {
		}
	}
}
