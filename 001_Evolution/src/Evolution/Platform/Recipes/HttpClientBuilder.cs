/*
 * Generic entry point of the fluent client setup: ConfigureWith returns a fresh
 * HttpClientFactory<T,R>, which owns a new container, to start the configuration chain.
 */
using System.Reactive;
using System.Reactive.Linq;
using System.Net.Http;

using ZALTEVAN.Core;
using ZALTEVAN.Core.ServiceDiscovery;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.Platform.ServiceDiscovery;

using Evolution.Platform.Registry.SimpleRegistry;

using Evolution.Platform.Core.IoC.Funq;


namespace Evolution.Platform.Recipes
{
    public class HttpClientBuilder<T,R>
    {
        public static IClientFluentConfig<T,R> ConfigureWith ()
        {
            return new HttpClientFactory<T,R> ();
        }
    }
}
