using System.Linq;

namespace JalveTix.Customers
{
    /// <summary>
    ///     How to submit a locator
    /// </summary>
    public class SubmitedLocatorDTO
    {
        public SubmitedLocatorDTO()
        {
        }

        /// <summary>
        /// Copies the four submitted fields one by one.
        /// </summary>
        public SubmitedLocatorDTO(SubmitedLocatorDTO other)
        {
            LocatorAddress = other.LocatorAddress;
            LocatorType = other.LocatorType;
            Status = other.Status;
            Description = other.Description;
        }

        /// <summary>
        ///     Address to be dialed (i.e: the phone number)
        /// </summary>
        public string LocatorAddress { get; set; }

        /// <summary>
        ///     The locators type
        /// </summary>
        public int LocatorType { get; set; }

        /// <summary>
        ///     Locator status as per last outbound attempt of this locator
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        ///     As it names implies...
        /// </summary>
        public string Description { get; set; }
    }

    /// <summary>
    ///     Locator DTO to be queried on AddLocator/RemoveLocato OPs
    /// </summary>
    public class LocatorDTO : SubmitedLocatorDTO
    {
        /// <summary>
        ///     Database identifier
        /// </summary>
        public long LocatorId { get; set; }

        /// <summary>
        ///     Owner customer database identifier
        /// </summary>
        public long CustomerId { get; set; }

        /// <summary>
        ///     Resolution code for the the last outbound attempt result on
        ///     this locator.
        ///     Example:
        ///     - Answering Machine Busy
        ///     - Phone Busy
        /// </summary>
        public long? LastResolutionCode { get; set; }

        /// <summary>
        ///     The order of this locator among the campaign segment locators.
        ///     i.e: phone, celphone, email, whatsapp
        /// </summary>
        public int SourceOrder { get; set; }

        /// <summary>
        ///     The sequential number of this locator among campaign segments
        ///     i.e: it matches phone25, phone7 or email3927
        /// </summary>
        public int Sequential { get; set; }

        /// <summary>
        ///     The order in which pick this locator among the other locators.
        /// </summary>
        public int PositionOrder { get; set; }

        /// <summary>
        ///     True => this locator is more important than other locator /// The next online to be dialed first
        /// </summary>
        public bool IsTopPriorityLocator { get; set; }

        public LocatorDTO()
        {
        }

        public LocatorDTO(long customerId)
        {
            CustomerId = customerId;
        }

        /// <summary>
        /// Builds a stored locator from a submitted one. The order fields keep their default of 0.
        /// </summary>
        public LocatorDTO(SubmitedLocatorDTO submitedLocator, long customerId)
            : base(submitedLocator)
        {
            CustomerId = customerId;
        }

        public LocatorDTO(SubmitedLocatorDTO submitedLocator, long customerId, int sourceOrder, int positionOrder,
            bool isTopPriority)
            : base(submitedLocator)
        {
            CustomerId = customerId;
            SourceOrder = sourceOrder;
            PositionOrder = positionOrder;
            IsTopPriorityLocator = isTopPriority;
        }
    }

    public static class LocatorExtensions
    {
        /// <summary>
        /// Returns true when the locator's type is one of the given values. With no values given,
        /// it returns false.
        /// </summary>
        public static bool IsLocatorTypeIn(this SubmitedLocatorDTO locator, params int[] locator_type)
        {
            return locator_type.Any(x => x == locator.LocatorType);
        }
    }
}
