/*
 * Configures load-balanced remote service clients through a shared dependency container. A logger
 * is registered first, then a string-keyed ServerSet source, either registry discovery or a fixed
 * address resolver. Build or ForRemoteService then resolves that ServerSet and wraps it in a
 * LoadBalancerProxyFactory service. Each step returns the same instance typed as the next
 * interface, and Register hands out the container for later resolution.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Net.Http;
using System.Threading.Tasks;

using ZALTEVAN.Core;
using ZALTEVAN.Core.ServiceDiscovery;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Http;
using JalveTix.Types.Platform.ServiceDiscovery;

using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Registry.SimpleRegistry;


namespace Evolution.Platform.Recipes
{
	public class HttpClientFactory: IClientFluentConfig, IConfigureLogger, ILoggerSelected, IConfigureServerAddress, IConfigureServiceDiscovery, IClientBuilder
	{
		/// <summary>
		/// Shared by every step, so all registrations and resolutions go through this one
		/// container.
		/// </summary>
		Container _container;


		public HttpClientFactory()
		{
			_container = new Container();
		}

		public HttpClientFactory(Container container)
		{
			_container = container;
		}


		public ILoggerSelected UseLogger(ILogger logger)
		{
			_container.Register<ILogger>(logger);
			return this;		
		}


		/// <summary>
		/// Uses the simple registry provider.
		/// </summary>
		/// <param name="port">Port.</param>
		/// <param name="serviceDiscoveryTimeout">Service discovery timeout.</param>
		public IClientBuilder UseSimpleRegistryProvider(int? port=null, TimeSpan? serviceDiscoveryTimeout=null)
		{
			// Resolves the logger right away, so UseLogger or an earlier ILogger registration must
			// come first; the port falls back to 8085.
			var log = _container.Resolve<ZALTEVAN.Core.Logging.ILogger> ();
			var provider = new SimpleRegistryProvider (log, port:port??8085, timeout:serviceDiscoveryTimeout);
			_container.Register<IClusterProvider>( provider );

			// Specialized registration with custom dealock resolver
			Func<Container,string,ServerSet> get_server_set_of = (c,serviceName) => {
				var _provider = c.Resolve<IClusterProvider> ();
				var _task = _provider.GetServerSetOf (serviceName);
				if (serviceDiscoveryTimeout.HasValue) {
					return _task.NoSCResultWithin(serviceDiscoveryTimeout.Value);
				} else {
					return _task.NoSCResult();
				}
			};

			_container.Register<ServerSet, string>( (c,serviceName) => get_server_set_of(c,serviceName)  );

			return this;	
		}

		public IClientBuilder ServerAddress(Func<string,string[]> address_resolver, TimeSpan timeout)
		{
			// No reuse scope here: each resolution with an address builds a new RestClient.
			_container.Register<RestClient, string>( (c, address) => new RestClient(new Uri(address), timeout, c.Resolve<ILogger>()) )
				.ReusedWithin (ReuseScope.None);

			_container.Register<ServerSet, string>( (c, serviceName) => {
				// Every address the resolver returns becomes an instance whose CheckInterval is
				// the call timeout.
				var _addr_space = address_resolver(serviceName).Select( addr => new ServiceInstance() { CheckInterval=timeout, ServiceAddress=new Uri(addr) } );
				return new ZALTEVAN.Core.ServerSet( serviceName,  _addr_space.ToList() );
			}  );

			return this;
		}

		public IService<T,R> Build<T, R> (string service_name, TimeSpan timeout)
		{
			// Resolves a ServerSet on every call, so one of the address or discovery steps must
			// have registered it.
			var server_set  = _container.Resolve<ServerSet, string> (service_name);
			var service_factory = new LoadBalancerProxyFactory<T,R> (server_set, timeout, _container.Resolve<ILogger>());
			return service_factory.CreateService ();
		}

		public IClientBuilder ForRemoteService<T, R> (string service_name_fn, TimeSpan timeout)
		{
			var service_name = service_name_fn;

			// Registers three lazily built forms of the same client: named by service, unnamed,
			// and as a plain request-to-task delegate. Each builds its own proxy on first resolve
			// and reuses it within the container.
			_container.Register <IService<T,R>>( service_name_fn, c => {
				var server_set  = _container.Resolve<ServerSet, string> (service_name);
				var service_factory = new LoadBalancerProxyFactory<T,R> (server_set, timeout, _container.Resolve<ILogger>());
				return service_factory.CreateService ();
				}).ReusedWithin (ReuseScope.Container);

			_container.Register <IService<T,R>>( c => {
				var server_set  = _container.Resolve<ServerSet, string> (service_name);
				var service_factory = new LoadBalancerProxyFactory<T,R> (server_set, timeout, _container.Resolve<ILogger>());
				return service_factory.CreateService ();
				}).ReusedWithin (ReuseScope.Container);

			_container.Register <Func<T, Task<R>>>( c => {
				var server_set  = _container.Resolve<ServerSet, string> (service_name);
				var service_factory = new LoadBalancerProxyFactory<T,R> (server_set, timeout, _container.Resolve<ILogger>());
				var srv= service_factory.CreateService ();
				Func<T, Task<R>> fn = req => srv.Apply (req);
				return fn;
				}).ReusedWithin (ReuseScope.Container);

			return this;
		}

		public Container Register() {
			return _container;
		}
	}
}
