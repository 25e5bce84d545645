/*
 * Any object that exposes a read-only string address.
 */
namespace Evolution.Platform.Core
{
    public interface IHaveAddress
    {
        string Address { get; }
    }
}
