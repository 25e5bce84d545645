/*
 * Talks to a service registry over HTTP on localhost and exposes it as an IClusterProvider. The
 * constructor binds four endpoints as typed services, and the Task methods call them once and turn
 * synchronous exceptions into faulted tasks. GetServicesOf instead builds a shared polling stream.
 * That stream queries again on every subscription, retries errors with backoff and, after each
 * result, waits a delay from PollingStrategy before polling again. GetServerSetOf feeds the stream
 * into a ReactiveServerSet, which pushes every list it receives into ServerSet.Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Net.Http.Headers;

using System.Threading.Tasks;

using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;

using ZALTEVAN.Core;
using ZALTEVAN.Core.Http;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;
using JalveTix.Types;
using JalveTix.Types.Platform;
using JalveTix.Types.Platform.Matrix;
using JalveTix.Types.Platform.ServiceDiscovery;

using Evolution.Platform;
using Evolution.Platform.ReactiveExtensions;



namespace Evolution.Platform.Registry.SimpleRegistry
{
    /// <summary>
    /// Request body for the services/get endpoint; Name selects which service's instances are
    /// returned.
    /// </summary>
    public class GetServices
    {
        public string Name;
    }


    /// <summary>
    /// Request body for the announce endpoint, filled from AnnounceServiceAsync's arguments.
    /// </summary>
    public class AnnounceService
    {
        public string Name;
        public string ServiceId;
        public Uri Uri;
        public TimeSpan? CheckInterval;
    }


    public class UnannounceService
    {
        public string ServiceId;
    }



    public class SimpleRegistryProvider: IClusterProvider
    {
        public SimpleRegistryProvider(ILogger logger,
                                Int32 port = 8085,
                                TimeSpan? timeout = null)
        {
            _logger  = logger;

            // One timeout serves three roles: the HTTP client timeout, the poll delay once
            // instances exist, and the value _repeat_backoff_strategy returns.
            _timeout = timeout ?? TimeSpan.FromSeconds(30);

            // Only the port can be set; the registry is always reached on localhost.
            _client = HttpRest.NewClient(new Uri($"http://localhost:{port}"),
                _timeout, _logger);


            // Each endpoint becomes an IService whose Apply sends the request and returns a Task
            // of the typed response.
            _getServicesOf        = _client.ToService<GetServices,  IList<ServiceInstance>>("v1/registry/services/get");
            _getAllServices       = _client.ToService<GetAllServices, IList<ServiceInstance>>("v1/registry/services/all");
            _announceServiceAsync = _client.ToService<AnnounceService, Announcement>("v1/registry/services/announce");
            _unannounceServiceAsync = _client.ToService<UnannounceService, Nothing>("v1/registry/services/unannounce");

            // Ignores the repeat counter and reads _timeout at call time, so every repeat gets the
            // same delay.
            _repeat_backoff_strategy =  repeat_counter => { 
                return  this._timeout; 
            };
        }


        private ILogger               _logger;
        private RestClient            _client;

        private TimeSpan              _timeout;


        private IService<GetServices, IList<JalveTix.Types.Platform.ServiceDiscovery.ServiceInstance>>
                                                     _getServicesOf;

        private IService<GetAllServices, IList<JalveTix.Types.Platform.ServiceDiscovery.ServiceInstance>>
                                                     _getAllServices;

        private IService<AnnounceService,Announcement>  _announceServiceAsync;

        private IService<UnannounceService, Nothing>   _unannounceServiceAsync;


        Func<int, TimeSpan>       _repeat_backoff_strategy;




        /// <summary>
        /// Task.Run unwraps the Task returned by Apply, so ToObservable yields the single list and
        /// completes, or errors if the call fails.
        /// </summary>
        IObservable<IList<ServiceInstance>> GetServicesOf_query(string service_name)
        {   
            var request = new GetServices { Name = service_name };

            return Task.Run(()=>  _getServicesOf.Apply(request) ).ToObservable();
        }

        /// <summary>
        /// Observable.Create runs the query once per subscription, so each resubscription by retry
        /// or repeat sends a fresh request instead of reusing one finished task.
        /// </summary>
        IObservable<IList<ServiceInstance>> GetServicesOf_at_subscription(string service_name)
        {   return Observable.Create< IList<ServiceInstance> > (
                   (obs)  =>  GetServicesOf_query(service_name).Subscribe(obs)
                );
        }

 
        /// <summary>
        /// Defer holds off all work until someone subscribes. The retry stage resubscribes on any
        /// error, up to int.MaxValue times, with delays from ExponentialBackoffWithin bounded by
        /// 500 ms and 30 s. The repeat stage resubscribes after each completed query, with
        /// PollingStrategy as selector and 5 s as default delay, and its condition never stops it.
        /// Replay(1).RefCount() shares one loop among all subscribers and hands a late subscriber
        /// the latest list at once. Polling stops when the last subscription is disposed.
        /// </summary>
        public IObservable<IList<ServiceInstance>> GetServicesOf(string service_name)
        {
               return Observable.Defer(() => GetServicesOf_at_subscription(service_name) )
                           .RetryWithBackoffStrategy(     //RETRY_ON_ERROR:
                                    retryCount: int.MaxValue,
                                    strategy: RxExtensions.ExponentialBackoffWithin(
                                                            TimeSpan.FromMilliseconds(500),
                                                            TimeSpan.FromSeconds(30)),
                                    retryOnError: ex => true,
                                    scheduler: null)
                           .Select( (serv_list) => {
                                    if (serv_list != null) {
                                        int count = serv_list.Count;
                                    }
                                    return serv_list;
                                }
                            )
                           //KNOWS_WHEN_TO_BACKOFF:
                           .RepeatWithBackoffStrategy( //RETRY_ON_COMPLETION:
                                    default_delay: TimeSpan.FromSeconds(5),
                                    selector: PollingStrategy,
                                    repeatCondition: retry_count => true,
                                    scheduler: ThreadPoolScheduler.Instance)
                           .Replay(1)
                           .RefCount();
        }


        /// <summary>
        /// A non-empty list waits the full timeout (30 s by default) before the next poll; an empty
        /// one polls again after 5 s, so a service with no instances yet is picked up sooner.
        /// </summary>
        TimeSpan PollingStrategy(IList<ServiceInstance> list)
        { if (list.Count() > 0)
               return _timeout;
          return TimeSpan.FromSeconds(5);
        }



        /// <summary>
        /// The returned set keeps updating from the shared stream after this await; the await
        /// covers only setting up the subscription.
        /// </summary>
        public async Task<ServerSet>   GetServerSetOf(string name)
        {
            _logger.Trace($"SimpleRegistryProvider::GetServerSetOf '{name}'");
            var observable_seq = GetServicesOf(name);
            var sset = await ReactiveServerSet.Create(name, observable_seq, _logger);
            return sset;
        }


        public Task<IList<JalveTix.Types.Platform.ServiceDiscovery.ServiceInstance>>
                                            GetServiceInstancesAsync(string name)
        {  try {
                var request = new GetServices { Name = name };
                return _getServicesOf.Apply(request);
           }
           catch (Exception e) { 
              return TaskFailed.FromException< IList<ServiceInstance> >(e);
            }
        }


        public Task<IList<JalveTix.Types.Platform.ServiceDiscovery.ServiceInstance>>   GetAllServices()
        {  try {
                var request = new GetAllServices();
                return _getAllServices.Apply(request);
           }
           catch (Exception e) { 
              return TaskFailed.FromException<IList<ServiceInstance>>(e);
            }
        }



        public Task<IAnnouncement>   AnnounceServiceAsync(string serviceName, string serviceId,
                                                             Uri    uri,     TimeSpan? check_interval)
        {   try {
                var req = new AnnounceService
                            { Name = serviceName, ServiceId = serviceId,
                              Uri = uri, CheckInterval = check_interval };

                var ann_t = _announceServiceAsync.Apply( req );
                // The registry's Announcement is cast to IAnnouncement so the result matches the
                // interface signature.
                return ann_t.Then((ZALTEVAN.Core.ServiceDiscovery.Announcement announce) => (announce as IAnnouncement));
            }
            catch (Exception e) {
                return TaskFailed.FromException<IAnnouncement>(e);
            }
        }



        public Task<Nothing> UnannounceServiceAsync(string serviceId)
        {  try {
                var req = new UnannounceService { ServiceId = serviceId };
                var ann_t = _unannounceServiceAsync.Apply( req );
                // The response is discarded; callers learn only whether the call succeeded or
                // failed.
                return ann_t.Then( (v) => default(Nothing) );
            }
            catch (Exception e) {
                return TaskFailed.FromException<Nothing>(e);
            }
        }

    }
}


namespace Evolution.Platform.Registry.SimpleRegistry
{
    using System.Threading.Tasks;

    using ZALTEVAN.Core.Http;
    using System.Reactive.Linq;


    /// <summary>
    /// A ServerSet that is also the observer of the polling stream: each list it receives replaces
    /// its contents via Update, and Dispose ends the subscription.
    /// </summary>
    public class ReactiveServerSet: ServerSet, IObserver<IList<JalveTix.Types.Platform.ServiceDiscovery.ServiceInstance>>
    {
         protected ReactiveServerSet(string serviceName, ILogger logger)
            : base(serviceName)
         {
            _logger = logger;
            _subscription = null;

            _error_retry_delay =  (retryCount)  => {
                // Picks from _error_backoff by retry count, capped at the last entry: retry 1
                // gives 200 ms, retry 3 gives 1000 ms, and retry 10 caps at index 6, 30000 ms.
                // retryCount must be at least 1, since 0 gives index -1.
                int ix = Math.Min(retryCount-1, _error_backoff.Count()-1);
                TimeSpan delay = TimeSpan.FromMilliseconds(_error_backoff[ix]);
                _logger.Debug(string.Format( "ReactiveServerSet::RetryWithBackoffStrategy on ReactiveServerSet()"
                                                           +" count {0} delay {1}s", retryCount, delay.TotalSeconds));
                return delay;
            };

            // Logs the underlying exception and always allows another retry.
            _retry_strategy = (ex)  => { 
                _logger.Debug(string.Format( "ReactiveServerSet::RetryPolicy on ReactiveServerSet()"
                                                           +" ex.type {0}, ex.msg: {1}",
                                                               ex.GetOriginalException().GetType().ToString(),
                                                               ex.GetOriginalException().Message ));
                return true;
             };
         }

         /// <summary>
         /// Retry delays in milliseconds, growing from 200 ms to 30 s.
         /// </summary>
         static long[] _error_backoff = { 200, 500, 1000, 2000, 5000, 10000, 30000 };


        public static Task<ReactiveServerSet> Create(string serviceName,
                                             IObservable<IList<JalveTix.Types.Platform.ServiceDiscovery.ServiceInstance>> source,
                                             ILogger logger)
        {
            var me = new ReactiveServerSet(serviceName, logger);

            // The subscription is made on the thread pool, and the task completes once it exists,
            // not necessarily after a first list arrives. A failing Subscribe is logged and
            // rethrown, which faults the task.
            return Task.Run(() => {
                try {
                    me.Subscribe(source);
                    return me;
                }
                catch (Exception e) {
                    logger.Error("ReactiveServerSet::ReactiveServerSet {0} Subscribe failed: {1}", serviceName, e.ToString());
                    throw;
                }
            });
        }


        protected void Subscribe(IObservable<IList<JalveTix.Types.Platform.ServiceDiscovery.ServiceInstance>> source)
        {
            // The handle is kept so Dispose can stop receiving updates.
            _subscription = source.Subscribe(this);
        }


        public void OnNext(IList<JalveTix.Types.Platform.ServiceDiscovery.ServiceInstance> updated_list)
        {
           Update(updated_list);
        }

        /// <summary>
        /// Only logs; Rx delivers nothing after OnError, so from then on the set keeps its last
        /// list.
        /// </summary>
        public void OnError(Exception error)
        {
           _logger.Trace(string.Format("ReactiveServerSet [{0}] error: {1}", ServiceName,  error.GetOriginalException().Message));
           _logger.Debug(string.Format("  {0}", error.GetOriginalException().StackTrace));

        }


        public void OnCompleted()
        {
            // After completion no more lists arrive, so the set stays as it was last updated.
            _logger.Warning(string.Format("ReactiveServerSet [{0}] completed", ServiceName));
        }

        public override void Dispose()
        {
            // Unsubscribing first stops updates before the base set is disposed; when the source
            // is GetServicesOf's stream, dropping its last subscriber also stops polling.
            _subscription.Dispose();

            base.Dispose();
        }

        IDisposable  _subscription;

        ILogger      _logger;

        Func<Exception, bool>   _retry_strategy;
        Func<int, TimeSpan>     _error_retry_delay;

    }
}
