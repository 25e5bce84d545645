/*
 * Sets server addresses through a resolver and a timeout, returning IClientBuilder.
 */
using System;

namespace Evolution.Platform.Recipes
{
    public interface IConfigureServerAddress
    {
        IClientBuilder ServerAddress(Func<string, string[]> address_resolver, TimeSpan timeout);
    }
}
