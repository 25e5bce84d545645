/*
 * Configures a generic client that produces an IService<T,R> for a string request. After
 * UseLogger, one step registers a string-keyed IService<T,R> factory. It is either a plain,
 * basic-auth or token REST client at a fixed base address, or a LoadBalancerProxy over a ServerSet
 * taken from registry discovery or a given address list. Build then resolves that factory with the
 * request, and each step returns the same instance under the next interface.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Net.Http;

using ZALTEVAN.Core;
using ZALTEVAN.Core.ServiceDiscovery;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Http;
using JalveTix.Types.Platform.ServiceDiscovery;

using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Registry.SimpleRegistry;


namespace Evolution.Platform.Recipes
{
	public class HttpClientFactory<T, R>
		: IClientFluentConfig<T, R>,
		  IConfigureLogger<T, R>, ILoggerSelected<T, R>, 
		  IConfigureAuthenticatedServerAddress<T, R>, IConfigureServerAddress<T, R>,
		  IConfigureServiceDiscovery<T,R>, IServerAddressSelected<T,R>, 
		  IBuildClient<T, R>, IServiceDiscoverySelected<T, R>, IConfigureLoadBalancer<T,R>,
		  ILoadBalancerConfigured<T,R>
	{
		/// <summary>
		/// Created new by the only constructor, so separate factories never share registrations.
		/// </summary>
		Container _container;


		public HttpClientFactory()
		{
			_container = new Container();
		}


		public ILoggerSelected<T, R> UseLogger(ILogger logger)
		{
			_container.Register<ILogger>(logger);
			return this;		
		}


		public IServiceDiscoverySelected<T, R> UseSimpleRegistryProviderGPL(int? port=null, TimeSpan? serviceDiscoveryTimeout=null)
		{
			var _client = HttpRest.NewClient (new Uri (string.Format ("http://localhost:{0}",8085)), TimeSpan.FromSeconds(10.0), _container.Resolve<ILogger>());

			return this;		
		}


		public IServiceDiscoverySelected<T, R> UseSimpleRegistryProvider(int? port=null, TimeSpan? serviceDiscoveryTimeout=null)
		{
			// Resolves the logger immediately, so UseLogger must come first; the port defaults to
			// 8085.
			var log = _container.Resolve<ZALTEVAN.Core.Logging.ILogger> ();
			var provider = new SimpleRegistryProvider (log, port:port??8085, timeout:serviceDiscoveryTimeout);
			_container.Register<IClusterProvider>( provider );

			// Specialized registration with custom dealock resolver
			Func<Container,string,ServerSet> get_server_set_of = (c,serviceName) => {
				var _provider = c.Resolve<IClusterProvider> ();
				var _task = _provider.GetServerSetOf (serviceName);
				if (serviceDiscoveryTimeout.HasValue) {
					// Blocks the caller for up to the timeout, converted to milliseconds, and
					// throws a TimeoutException naming the service if discovery is still pending.
					// Without a timeout it waits indefinitely.
					if (!_task.Wait ((int)serviceDiscoveryTimeout.Value.TotalMilliseconds)) {
						throw new TimeoutException (string.Format ("Service discovery for '{0}' did not complete in time", serviceName));
					}
				} else {
					_task.Wait ();
				}
				return _task.Result;
			};

			_container.Register<ServerSet, string>( (c,serviceName) => get_server_set_of(c,serviceName)  );

			return this;	
		}


		public IServerAddressSelected<T, R> ServerAddress(Uri baseAddress, TimeSpan timeout)
		{
			// No reuse scope: every Build call creates a new RestClient at baseAddress and turns
			// it into a service for the given request.
			_container.Register <IService<T,R>, string>( (c, request) => new RestClient(baseAddress, timeout, c.Resolve<ILogger>()).ToService<T,R>(request) )
				.ReusedWithin (ReuseScope.None);
			return this;
		}


		public IServerAddressSelected<T, R> AuthenticatedServerAddress(Uri baseAddress, string username, string password, TimeSpan timeout)
		{
			// Same as ServerAddress, but the client is a RestClientWithBasicAuthentication built
			// from the username and password.
			_container.Register <IService<T,R>, string>( (c, request) => new RestClientWithBasicAuthentication(baseAddress, username, password, timeout, c.Resolve<ILogger>()).ToService<T,R>(request) )
				.ReusedWithin (ReuseScope.None);
			return this;
		}


		public ILoadBalancerConfigured<T, R> UseServerSetForServiceName(string serviceName, TimeSpan timeout)
		{
			// The request string is not used. Every Build resolves the ServerSet for serviceName
			// again, which needs the registration made by UseSimpleRegistryProvider.
			_container.Register <IService<T,R>, string>( (c, request) => new LoadBalancerProxy<T, R>(
				             _container.Resolve<ServerSet, string> (serviceName),
				             timeout, c.Resolve<ILogger>()) )
				.ReusedWithin (ReuseScope.None);

			return this;
		}

		public ILoadBalancerConfigured<T, R> UseAddresList(string service_name, IList<string> address_list, TimeSpan timeout)
		{
			// Each address gets a fresh Guid id and an empty string list. The ServerSet is built
			// once here and shared by every proxy that Build creates.
			var service_instances = address_list.Select( addr => new ServiceInstance(Guid.NewGuid().ToString(), service_name, new Uri(addr), new List<string>(), null) ).ToList();
			var server_set = new ZALTEVAN.Core.ServerSet (service_name, service_instances);

			_container.Register <IService<T,R>, string>(
				(c, request) => new LoadBalancerProxy<T, R>( server_set, timeout, c.Resolve<ILogger>() ) );

			return this;
		}


		public IService<T,R> Build(string request)
		{
			// Passes the request to whichever string-keyed IService<T,R> factory was registered.
			return _container.Resolve<IService<T, R>, string>(request);
		}


		public IServerAddressSelected<T, R> UseToken(Uri baseAddress, string token, TimeSpan timeout)
		{
			// Like ServerAddress, but with a RestClientWithTokenAuthentication holding the token.
			_container.Register <IService<T,R>, string>( (c, request) => new RestClientWithTokenAuthentication(baseAddress, token, timeout, c.Resolve<ILogger>()).ToService<T,R>(request) )
				.ReusedWithin (ReuseScope.None);
			return this;
		}
	}
}
