namespace JalveTix.Customers
{
    /// <summary>
    /// Marker of the customer segment attribute events.
    /// </summary>
    public interface IHaveCustomerSegmentAttribute
    {
    }
}
