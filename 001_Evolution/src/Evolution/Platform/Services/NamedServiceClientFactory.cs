using Evolution.Platform.Core;
using Evolution.Platform.Core.IoC.Funq;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Http;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using ZALTEVAN.Core.ServiceDiscovery;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Evolution.Platform.Core.Metrics;

namespace Evolution.Platform.Services
{
    /// <summary>
    /// A factory of microservice clients of type <code>IService</code>.
    /// Retrieve from the service-discovery/registry the named service enpoint, and implement
    /// a simple load balancer for running multiple instances of the named service
    /// </summary>
    public class NamedServiceClientFactory : INamedServiceClientFactory
    {
        ILogger                       _logger;
        IMetrics                      _metrics;
        Container                     _container;
        IClusterProvider              _registry;
        TimeSpan                      _service_discovery_timeout;

        ShouldRetryPolicy                                                           _retry_policy;
        IService<InvokeNamedServiceRequest, InvokeNamedServiceResult>               _named_service;
        string                                                                      _cluster_endpoint_name;

        public NamedServiceClientFactory(string cluster_endpoint_name, ILogger logger, IMetrics metrics, int? port, TimeSpan? service_discovery_timeout)
        {
            _cluster_endpoint_name = cluster_endpoint_name;
            _logger = logger.Safe();
            _metrics = metrics;
            _container = new Container();

            // Without a timeout argument, service discovery waits 30 seconds. The registry on the
            // next line gets the raw nullable value, not this default.
            _service_discovery_timeout = service_discovery_timeout ?? TimeSpan.FromSeconds(30);
            // The outer retry on the load-balanced service makes one extra attempt after a 100 ms
            // backoff. It applies to every exception, because no RetryOn predicate is given.
            _retry_policy = RetryPolicies.Backoff(1, TimeSpan.FromMilliseconds(100));
            // Registry port is 8085 unless a port is passed in.
            _registry = new Registry.SimpleRegistry.SimpleRegistryProvider(_logger, port ?? 8085, service_discovery_timeout);
        }

        /// <summary>
        /// Initialized the NamedService client factory
        /// This will create the NamedServiceDispatcher client, which will execute load balancing
        /// during service proxy creation
        /// </summary>
        /// <returns></returns>
        public Task Initialize()
        {
            var msg = $"NamedServiceClientFactory: Initializing cluster endpoint name: {_cluster_endpoint_name}";
            _logger.Info(msg);
            return _logger.WithGuard<Task>(msg, (guard) =>
            {
                // Discovery runs on the thread pool inside a log guard. A caller blocking on the
                // returned task does not run the awaits on its own synchronization context.
                return Task.Run(() => InternalInitialize(guard));                
            });
        }

        async Task InternalInitialize(ILoggerGuard guard)
        {
            // The server set is read only once, here. Endpoints that register later reach the load
            // balancer only through LoadBalancerProxy itself.
            var endpoints = (await _registry.GetServerSetOf(_cluster_endpoint_name));
            _logger.Info("...using Failfast(failed during 5 attempts or 5 seconds), and  then Retry for 1 attempt/500 ms delay");
            // Per-endpoint client: one retry after 500 ms, and only for errors RetryOn treats as
            // transient.
            var clientRetryPolicy = RetryPolicies.Backoff(1, ex => RetryOn(ex), TimeSpan.FromMilliseconds(500));
            var clientFailfastPolicy = new ShouldFailFastPolicy(() => 
            {
                // Fail-fast keeps trying only while fewer than 5 failures have been counted, the
                // deadline value is under 5 seconds and the error is transient. For example, a 6th
                // failure, or one at 5 s, trips it at once.
                return (count, ex, deadline) => count < 5 && deadline < TimeSpan.FromSeconds(5) && RetryOn(ex);
            });
            // Metrics for each raw endpoint are keyed "raw_svc.<cluster>", while the balanced
            // service uses "lb_svc.<cluster>", so the two layers can be told apart.
            var clientFactory = new ClientFactory<InvokeNamedServiceRequest, InvokeNamedServiceResult>(_cluster_endpoint_name, _logger, _metrics.Context("raw_svc."+_cluster_endpoint_name), clientRetryPolicy, clientFailfastPolicy);
            var clusterService = new LoadBalancerProxy<InvokeNamedServiceRequest, InvokeNamedServiceResult>(endpoints, clientFactory, _service_discovery_timeout, _logger);

            //acquire a service that has both measurements and retry policies
            _named_service = clusterService.WithMeasurements("lb_svc", _metrics.Context("lb_svc."+_cluster_endpoint_name), _logger).WithRetry(_retry_policy);
        }

        /// <summary>
        /// An error counts as transient when it is a retriable ServiceException or a web, HTTP or
        /// socket failure, found anywhere in the InnerException chain. A null at the end of the
        /// chain stops the walk with false.
        /// </summary>
        static bool RetryOn(Exception error)
        {
            if (error == null)
                return false;

            // An explicit ServiceException decides by its IsRetriable flag, even if its inner
            // exception would count as transient.
            if (error as ServiceException != null)
                return (error as ServiceException).IsRetriable;

            if (error as System.Net.WebException != null)
                return true;

            if (error as System.Net.Http.HttpRequestException != null)
                return true;

            if (error as System.Net.Sockets.SocketException != null)
                return true;            

            return RetryOn(error.InnerException);
        }

        public static void InitializeInstance(INamedServiceClientFactory instance_to_initialize)
        {            
            // Blocks the caller until discovery finishes. A failed Initialize surfaces as an
            // AggregateException.
            instance_to_initialize.Initialize().Wait();
        }

        /// <summary>
        /// No await inside, so this completes synchronously. _named_service is null until
        /// Initialize has finished, and a proxy made earlier holds that null.
        /// </summary>
        public async Task<IService<T, R>> CreateServiceProxy<T, R>(string service_name)
        {            
            return new NSProxy<T, R>(service_name, _named_service);
        }

        public IObservable<IService<T,R>> ReactiveCreateServiceProxy<T,R>(string service_name)
        {
            var serviceProxyObservable = Observable.Start(() => 
            {
                return new NSProxy<T,R>(service_name, _named_service);
            }, ThreadPoolScheduler.Instance);
         
            // Observable.Start already emits a single value. Take(1) just keeps the contract
            // explicit.
            return serviceProxyObservable.Take(1);           
        }

        public void Dispose()
        {
            if (_named_service != null)
            {
                _named_service.Dispose();
                _named_service = null;
            }
        }

        /// <summary>
        /// Creates a raw local client that does not use the cluster.
        /// Uses failfast and a retry policy
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="R"></typeparam>
        public class ClientFactory<T,R> : IClientFactory<T, R>
        {
            ILogger                 _logger;
            IMetrics                _metrics;
            string                  _name;
            ShouldRetryPolicy       _retry_plicy;
            ShouldFailFastPolicy    _failfast_policy;

            public ClientFactory(string name, ILogger logger, IMetrics metrics, ShouldRetryPolicy retry_policy, ShouldFailFastPolicy failfast_policy)
            {
                _name = name;
                _logger = logger;
                _metrics = metrics;

                _retry_plicy = retry_policy;
                _failfast_policy = failfast_policy;
            }

            public async Task<IService<T, R>> Create(Uri address, TimeSpan timeout)
            {
                var addressStr = address.ToString();
                // A fresh HTTP client is built for each endpoint address the load balancer asks
                // for.
                var client = HttpRest.NewClient(new Uri(addressStr), timeout, _logger);

                // Every request is a POST to the endpoint's base address (empty relative path).
                var service = MicroService<T, R>.From((Func<T, Task<R>>)(req => client.PostAsync<T, R>("", req)));

                // Per endpoint the layers run measure, then retry, then fail-fast outermost.
                // Fail-fast therefore sees failures only after the retry has been used up.
                return service.WithMeasurements("named_srv_client", _metrics.Context(address.ToString()), _logger).WithRetry(_retry_plicy).WithFailFast(_failfast_policy, _logger);
            }
        }

        /// <summary>
        /// This is the service proxy that implements the microservice IService
        /// Then the named service microservice client is subsequently used as a proxy for the actual
        /// named service, which is in essence a service invokation over the IService channel using 
        /// the postman pattern. This service proxy will wrap the microservice request with the appropriate
        /// named services calls and toss it into the named service microservice which will invoke the
        /// actual named service, which is in the NamedServiceDispatcher side and has the actual catalog
        /// of named services available.
        /// Example: (eg, as if it were a direct microservice client) 
        /// 
        ///   var user_fac = container.Resolve<INamedServiceClientFactory>();
        ///   var svc = await user_fac.CreateServiceProxy<Action<UserCommand>, ICommandResult>("user_command");
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="R"></typeparam>
        class NSProxy<T, R> : IService<T, R>
        {
            string                              _service_name;
            IService<InvokeNamedServiceRequest, InvokeNamedServiceResult>
                                                _named_service;

            public NSProxy(string service_name, IService<InvokeNamedServiceRequest, InvokeNamedServiceResult> named_service)
            {
                _service_name = service_name;
                _named_service = named_service;
            }

            public async Task<R> Apply(T req)
            {
                // An existing correlation id from the request is reused, so one trace spans
                // several hops. Otherwise each call gets a new GUID.
                var hasCorrelationId = req as IHaveCorrelationId;
                var correlationId = "";
                if (hasCorrelationId != null)
                    correlationId = hasCorrelationId.CorrelationId;
                else correlationId = Guid.NewGuid().ToString();

                var invokeServiceRequest = new InvokeNamedServiceRequest(_service_name, req, correlationId);

                var result = await _named_service.Apply(invokeServiceRequest);

                // The reply arrives as a loosely typed object. A JSON round trip rebinds it to R.
                var json = JsonConvert.SerializeObject(result.Response);
                var response = json != null ? JsonConvert.DeserializeObject<R>(json) : default(R);
                return response;
            }

            /// <summary>
            /// Releases this proxy's reference to the shared dispatcher client, which belongs to
            /// the factory and is disposed by it. Other proxies from the same factory keep working.
            /// </summary>
            public void Dispose()
            {
                _named_service = null;
            }
        }
    }
}
