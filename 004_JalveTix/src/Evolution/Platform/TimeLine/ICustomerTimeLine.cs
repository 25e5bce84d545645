/*
 * A timeline id wraps a string value, and a timeline pairs that id with a customer id.
 */
namespace Evolution.Platform.TimeLine
{
    public interface ICustomerTimeLine
    {
        ICustomerTimeLineId Id { get; }
        string CustomerId { get; }
    };

    public interface ICustomerTimeLineId
    {
        string Value { get; }
    }
}
