/*
 * Typed discovery step offering two registry provider choices; both take an optional port and
 * timeout that default to null.
 */
using System;

namespace Evolution.Platform.Recipes
{
    public interface IConfigureServiceDiscovery<T, R>
    {
        IServiceDiscoverySelected<T, R> UseSimpleRegistryProvider(int? port = null, TimeSpan? serviceDiscoveryTimeout = null);
        IServiceDiscoverySelected<T, R> UseSimpleRegistryProviderGPL(int? port = null, TimeSpan? serviceDiscoveryTimeout = null);
    }
}
