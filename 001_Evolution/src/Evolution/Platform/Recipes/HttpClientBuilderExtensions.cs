/*
 * Non-generic entry points to HttpClientFactory: ConfigureWith starts with a new empty container,
 * while UseHttpClientWith builds on the caller's container, so registrations land there, and
 * starts the chain past the logger step.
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
	public static class HttpClientBuilder {
		public static IClientFluentConfig ConfigureWith()
		{
			return new HttpClientFactory ();
		}
	}


	public static class HttpClientBuilderExtensions {
		public static ILoggerSelected UseHttpClientWith (this Container me) {
			return new HttpClientFactory (me);
		}
	}

}
