/*
 * Extension methods that choose which IClusterProvider the container builds: a Consul provider on
 * a port, a file-backed registry provider, or the HTTP SimpleRegistryProvider. Each one registers
 * a factory that creates the provider when the container resolves it. The factory takes the
 * ILogger from that container, so an ILogger must be registered by then.
 */
using System;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;
using JalveTix.Types;

using Evolution.Platform;
using Evolution.Platform.Core;
using Evolution.Platform.Core.IoC.Funq;



namespace Evolution.Platform.Registry
{
    public static class PlatformEnvironmentLocalConfigurerExtensions
    {

        public static void UseConsul(this StandardConfigurer<IClusterProvider> configurer,
                                    int port)
        {
            // A null configurer is rejected up front rather than failing inside Register.
            if (configurer == null)
                throw new ArgumentNullException("configurer");

            configurer.Register(new Func<Container, IClusterProvider>(
                    c =>
                        {
                            var rp = new Consul.ConsulProvider(c.Resolve<ILogger>(), port);
                            return rp;
                        }), null);
        }

        public static void UseConfigurationFile(this StandardConfigurer<IClusterProvider> configurer, string filename)
        {
            if (configurer == null)
                throw new ArgumentNullException("configurer");

            configurer.Register(new Func<Container, IClusterProvider>(
                    c =>
                    {
                        var rp = new FileStorageProvider.FileStorageRegistryProvider(filename, c.Resolve<ILogger>());
                        return rp;
                    }), null);

        }

        public static void UseSimpleRegistry(this StandardConfigurer<IClusterProvider> configurer,
                                       int port = 8085,
                                       string userInfo = null,
                                       TimeSpan? timeout = null)
        {
            if (configurer == null)
                throw new ArgumentNullException("configurer");

            // Ports outside 1024..65535 throw before any factory is registered; e.g. 80 is
            // rejected and 8085, the default, passes.
            if (port<1024 || port>65535)
                throw new ArgumentNullException("port must be in range 1024...65535");

            // A null timeout is passed through as is, and SimpleRegistryProvider turns it into 30
            // seconds.
            configurer.Register(new Func<Container, IClusterProvider>(
                    c => { var r = new SimpleRegistry.SimpleRegistryProvider(c.Resolve<ILogger>(), port, timeout);
                           return r;
                       }), null);
        }
    }
}
