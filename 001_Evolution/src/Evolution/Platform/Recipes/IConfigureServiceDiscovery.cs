/*
 * Chooses the simple registry provider; the port and the discovery timeout may be left null.
 */
using System;

namespace Evolution.Platform.Recipes
{
    public interface IConfigureServiceDiscovery
    {
        IClientBuilder UseSimpleRegistryProvider(int? port = null, TimeSpan? serviceDiscoveryTimeout = null);
    }
}
