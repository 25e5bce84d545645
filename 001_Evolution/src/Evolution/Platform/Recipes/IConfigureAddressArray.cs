/*
 * Sets addresses through a string-to-array resolver and a timeout, yielding an IClientBuilder.
 */
using System;

namespace Evolution.Platform.Recipes
{
    public interface IConfigureAddressArray
    {
        IClientBuilder WithAddresses(Func<string, string[]> address_resolver, TimeSpan timeout);
    }
}
