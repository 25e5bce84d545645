using System;
using System.Net;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Threading;
using System.Linq;

using ZALTEVAN.Core.Http;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;
using JalveTix.Types.Platform.ServiceDiscovery;
using Evolution.Platform.Core;

namespace ZALTEVAN.Core
{
    /// <summary>
    /// Spreads each call over the instances of one named service, rotating the list per call and
    /// setting a failed instance aside until failures outnumber the healthy ones.
    /// </summary>
    public class LoadBalancerProxy<T, R> : IService<T, R>, IDisposable
    {
        private IClientFactory<T, R> _client_factory;
        private TimeSpan _timeout;

        /// <summary>
        /// Stays unset until the first server list arrives, so calls block on it for up to their
        /// timeout rather than failing straight away with no servers.
        /// </summary>
        protected ManualResetEvent _initialized;
        private IList<IService<T, R>> _available_servers;
        private IList<IService<T, R>> _failed_servers;
        /// <summary>
        /// Counts failures since the last reset or rejoin; when it exceeds the available count, all
        /// failed servers rejoin the rotation.
        /// </summary>
        private int _failedCount;

        private string _serviceName;
        private IDisposable _subscription;
        private object _lock;

        private ILogger _logger;

        /// <summary>
        /// Unlike the overload that takes a factory, this one never loads the initial server set
        /// itself, so calls wait on the first notification from the observable.
        /// </summary>
        public LoadBalancerProxy(ServerSet serverSet, TimeSpan timeout, ILogger logger)
        {
            _lock = new Object();

            _timeout = timeout;

            _logger = logger;

            // The default factory builds a plain HTTP REST client for each address.
            _client_factory = new Factory(_logger);
            _initialized = new ManualResetEvent(false);
            _available_servers = new List<IService<T, R>>();
            _failed_servers = new List<IService<T, R>>();
            _serviceName = serverSet.ServiceName;
            _subscription = serverSet.
                GetObservable().
                Subscribe(service_instances => ResetServerList(service_instances.ToServerSet(serverSet.ServiceName)),
                            ex =>
                            {
                                _logger.Warning("LoadBalancerProxy error: {0}", ex.Message);
                                _logger.Debug("  {0}", Minimod.PrettyPrint.PrettyPrintMinimod.PrettyPrint(ex));
                            },
                            () => { _logger.Info("LoadBalancerProxy subscripction to serverSetChanges has completed for {0}", _serviceName); }
                           );
        }

        public LoadBalancerProxy(ServerSet serverSet, IClientFactory<T, R> client_factory, TimeSpan timeout, ILogger logger)
        {
            _lock = new Object();

            _timeout = timeout;

            _logger = logger;

            _client_factory = client_factory;
            _initialized = new ManualResetEvent(false);
            _available_servers = new List<IService<T, R>>();
            _failed_servers = new List<IService<T, R>>();
            _serviceName = serverSet.ServiceName;
            _subscription = serverSet.
                GetObservable().
                Subscribe( service_instances => ResetServerList(service_instances.ToServerSet(serverSet.ServiceName)),
                            ex =>
                            {
                                _logger.Warning("LoadBalancerProxy error: {0}", ex.Message);
                                _logger.Debug("  {0}", Minimod.PrettyPrint.PrettyPrintMinimod.PrettyPrint(ex));
                            },
                            () => { _logger.Info("LoadBalancerProxy subscripction to serverSetChanges has completed for {0}",  _serviceName); }
                           );

            // Loads the set known at construction so calls need not wait for the first change
            // notification; this blocks for up to the timeout per address.
            ResetServerList(serverSet);
        }

        internal class Factory :  IClientFactory<T,R>
        {
            private ILogger _logger;

            public Factory(ILogger logger)
            {
                _logger = logger;
            }

            public Task<IService<T,R>> Create(Uri address, TimeSpan timeout)
            {
                return Tasks.FromResult<IService<T, R>>(HttpRest.NewClient(address, timeout, _logger).ToService<T,R>(""));
            }
        }

        internal class ClientWrapper : IService<T, R>
        {
            private Uri _address;
            private TimeSpan _timeout;
            private ILogger _logger;

            public ClientWrapper(Uri address, TimeSpan timeout, ILogger logger)
            {
                _address = address;
                _timeout = timeout;
                _logger = logger;
            }

            public Task<R> Apply(T t)
            {
                _logger.Debug("ClientWrapper Apply called");

                // A new client is created per call and disposed once the call completes, whether
                // it succeeded or failed.
                var new_client = HttpRest.NewClient(_address, _timeout, _logger);
                return new_client.ToService<T, R>("").Apply(t)
                                                        .Then(resp => { _logger.Debug(resp.ToString()); return resp; })
                                                        .Finally(() => { _logger.Debug("About to dispose ClientWrapper"); new_client.Dispose(); }); 
            }

            public override String ToString()
            {
                return string.Format("address:{0}, timeout:{1}s", _address, _timeout.TotalSeconds);
            }

            public void Dispose()
            {
            }

        }
        #region " Client management methods"

        private Task<IService<T, R>> CreateNewService(Uri uri)
        {
            return _client_factory.Create(uri, _timeout);
        }

        #endregion

        
        /// <summary>
        /// Invokes service after taking into account load balancing
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public Task<R> Apply(T request)
        {
            var tsk = GetServerListAsync(_timeout)
                    .Then(list => Dispatch(request, list));

            return tsk;
        }


        public Task<R> Apply(T request, TimeSpan timeout)
        {
            var tsk = GetServerListAsync(timeout)
                    .Then(list => Dispatch(request, list));

            return tsk;
        }


        /// <summary>
        /// Fetching the server list is what gets retried under the policy; a failed dispatch to the
        /// servers is not retried by it.
        /// </summary>
        public Task<R> Apply(T request, ShouldRetryPolicy retry_policy)
        {
            var client = GetServerListService()
                .InvokeWithRetry(_timeout, retry_policy)
                .Then(list => Dispatch(request, list));

            return client;
        }

        /// <summary>
        /// Dispatches behind the scene taking into account healthy and failing servers.
        /// Part of the async implementation.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="server_list"></param>
        /// <returns></returns>
        private Task<R> Dispatch(T request, IList<IService<T, R>> server_list)
        {
            var activity_id = Trace.CorrelationManager.ActivityId;

            // An empty list fails with NoServersAvailable instead of throwing from First().
            if (server_list.Count() == 0)
            {
                _logger.Debug("No servers available on LBP Dispatch(). ServiceName: " + _serviceName);
                return TaskFailed.FromException<R>(new NoServersAvailable(string.Format("service name: {0}", _serviceName)));
            }

            var service = server_list.First();

            var ids_service = service as IHaveAddress;
            _logger.Debug(string.Format("Loadbalancer: About to call {0}, address: {1},  Activity id: {2}", _serviceName, ids_service == null ? "not_known" : ids_service.Address, activity_id  ));

            return service.Apply(request).Rescue(e => {
                _logger.Debug("Rescue {0} + ActivityId: {1}, err_type: {2}, error: {3}, inner: {4} ", _serviceName, activity_id, e.GetType().Name, e.Message, (e.InnerException == null ? "null" : e.InnerException.Message));

                if (e is ServiceException)
                {
                    var se = (ServiceException)e;

                    if (!se.IsRetriable)
                    {
                        _logger.Debug("Rescue failed ServiceException because is not retriable: " + _serviceName + " Activity id: " + activity_id);
                        // The inner exception is surfaced when present, so callers see the
                        // underlying cause rather than the wrapper.
                        return TaskFailed.FromException<R>((se.InnerException == null) ? se : se.InnerException);
                    }
                }
                else if((e is WebException)                   
                    || (e is System.Net.Http.HttpRequestException)
                    || (e is System.Net.Sockets.SocketException)
                )
                {
                }
                else
                {
                    _logger.Debug("Rescue failed *NOT* ServiceException " + _serviceName + " Activity id: " + activity_id + " Message: " + e.GetOriginalException().Message);
                    return TaskFailed.FromException<R>((e.GetOriginalException()));
                }

                if (server_list.Count() == 0)
                {
                    _logger.Debug("Rescue failed (no servers left) " + _serviceName + " Activity id: " + activity_id);
                    return TaskFailed.FromException<R>((e.GetOriginalException()));
                }

                // The list is a per-call copy, so removing its head changes only this dispatch;
                // the shared lists change through OnServerFailed.
                var srv_failed = server_list.First();
                OnServerFailed(srv_failed);
                server_list.RemoveAt(0);  // remove failed one

                if (server_list.Count() == 0)
                {
                    _logger.Debug("Rescue failed (no servers left 2) " + _serviceName + " Activity id: " + activity_id);
                    return TaskFailed.FromException<R>((e.GetOriginalException()));
                }

                _logger.Debug("Retrying " + _serviceName + " Activity_id: " + activity_id);
                // retry with remaining servers
                return Dispatch(request, server_list);
            });

        }


        private IService<TimeSpan, IList<IService<T, R>>> GetServerListService()
        {
            Func<TimeSpan, Task<IList<IService<T, R>>>> func = (t0) => GetServerListAsync(t0);
            return MicroService<TimeSpan, IList<IService<T, R>>>.From(func);
        }

        private Task<IList<IService<T, R>>> GetServerListAsync(TimeSpan timeout)
        {
            var tsk = new Task<IList<IService<T, R>>>(() =>
            {
                try
                {
                    // Blocks a pool thread until the first server list is set or the timeout
                    // passes. Timeouts over about 24.8 days overflow the int cast.
                    var is_initialised = _initialized.WaitOne((int)timeout.TotalMilliseconds);
                    if (is_initialised)
                    {
                        return TryGetServerList();
                    }
                    else
                    {
                        throw new TimeoutException("GetServerListAsync generated a Timeout");
                    }
                    
                }
                catch (Exception ex)
                {
                    throw;
                }

            });
            tsk.Start();
            return tsk;
        }

        /// <summary>
        /// Each call moves the head to the tail, so with servers A, B, C successive calls start at
        /// B, then C, then A.
        /// </summary>
        private IList<IService<T, R>> TryGetServerList()
        {
            lock (_lock)
            {
                if (!_initialized.WaitOne())
                {
                    return null;
                }

                if (_available_servers.Count() > 0)
                {
                    var first_element = _available_servers.First();
                    _available_servers.RemoveAt(0);
                    _available_servers.Add(first_element);
                }

                // Example: with 3 available and 4 recorded failures, the failed servers are
                // appended to the tail and the counters reset.
                if (_failedCount > _available_servers.Count())
                {
                    _available_servers = _available_servers.Concat(_failed_servers.ToList()).ToList();
                    _failed_servers.Clear();
                    _failedCount = 0;
                }

                // Returning a copy so calls can not modify.
                return new List<IService<T, R>>(_available_servers);
            }
        }

        private void OnServerFailed(IService<T, R> failed_server)
        {
            lock (_lock)
            {
                // Removed from both lists before re-adding, so a server is held in the failed list
                // only once. The count still rises on every failure, duplicate or not.
                _available_servers = _available_servers.Where(u => u != failed_server).ToList();
                _failed_servers    =    _failed_servers.Where(u => u != failed_server).ToList();

                _failed_servers.Add(failed_server);
                _failedCount = _failedCount + 1;
            }
        }

        /// <summary>
        /// Client creation for all addresses is lazy and runs as the loop enumerates. A faulted
        /// creation aborts the whole reset and keeps the old list, while one that times out is
        /// simply skipped.
        /// </summary>
        private void ResetServerList(ServerSet serverSet)
        {
            var clients_tasks = serverSet.
                Addresses.
                Select(address => CreateNewService(address));

            var new_available_servers = new List<IService<T, R>>();
            foreach (var client_tsk in clients_tasks)
            {
                try
                {
                    var client_connected = client_tsk.Wait(_timeout);
                    if (client_connected)
                        new_available_servers.Add(client_tsk.Result);
                }
                catch (Exception ex)
                {
                    _logger.Warning(string.Format("LoadBalancer: ResetServerList exception! {0}", ex.GetOriginalException().Message));
                    _logger.Debug(string.Format("  {0}", ex.GetOriginalException().StackTrace));
                    return;
                }
            }

            ResetServerList(new_available_servers);
        }

        /// <summary>
        /// Replacing the list discards all failure state and also releases callers waiting on the
        /// first initialization.
        /// </summary>
        private void ResetServerList(IList<IService<T, R>> new_available_servers)
        {
            lock (_lock)
            {
                _available_servers = new List<IService<T,R>>(new_available_servers);
                _failed_servers.Clear();
                _failedCount = 0;
            }

            _logger.Debug(string.Format("LoadBalancer for [{0}] ResetServerList. Now I have {1}", _serviceName, new_available_servers.Count()));
            int i = 0;
            foreach (var srv in new_available_servers)
            {
                _logger.Debug(string.Format("  #{0}: {1}", i, srv.ToString()));
                i++;
            }

            _initialized.Set();
        }


        public void Dispose()
        {
            _subscription.Dispose();

            try
            {
                // Disposing under the lock keeps a concurrent reset from swapping the lists
                // mid-iteration.
                lock (_lock)
                {
                    foreach (var obj in _available_servers.Concat(_failed_servers))
                    {
                        obj.Dispose();
                    }
                    
                    _initialized.Dispose();
                }
            }
            catch (Exception ex)
            {
                
            }
        }
    }

    public static class LoadBalancerProxyExtensions
    {
        public static Task<R> PostAsynch<T, R>(this LoadBalancerProxy<T, R> client, T request)
        {
            return client.Apply(request);
        }

        public static Task<R> PostAsynch<T, R>(this LoadBalancerProxy<T, R> client, T request, TimeSpan timeout)
        {
            return client.Apply(request,timeout);
        }

        public static Task<R> PostAsynch<T, R>(this LoadBalancerProxy<T, R> client, T request, ShouldRetryPolicy retry_policy)
        {
            return client.Apply(request, retry_policy);
        }
    }

    /// <summary>
    /// Factory to create client for load balancer
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="R"></typeparam>
    public class LoadBalancerProxyFactory<T,R> : IServiceFactory<T,R>, IDisposable
    {

        private ServerSet _serverSet;
        private TimeSpan _timeout;
        private ILogger _logger;

        public LoadBalancerProxyFactory(ServerSet serverSet, TimeSpan timeout, ILogger logger)
        {
            _serverSet = serverSet;
            _timeout = timeout;
            _logger = logger;
        }

        public Task<IService<T, R>> Apply()
        {
            try
            {
                // Every call builds a new proxy with its own subscription, and the caller owns it
                // and must dispose it.
                var result = (IService<T, R>) new LoadBalancerProxy<T, R>(_serverSet, _timeout, _logger);
                return Tasks.FromResult(result);
            }
            catch (Exception ex)
            {
                return TaskFailed.FromException<IService<T, R>>(ex);
            }

        }

        public void Dispose()
        {
        }
    }

}
