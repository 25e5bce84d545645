/*
 * Typed step that takes any number of addresses and leads to IAddressArrayConfigured.
 */
namespace Evolution.Platform.Recipes
{
    public interface IConfigureAddressArray<T, R>
    {
        IAddressArrayConfigured<T, R> WithAddresses(params string[] address);
    }
}
