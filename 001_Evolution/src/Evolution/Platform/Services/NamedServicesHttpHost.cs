/*
 * Runs an HttpListener on the normalized base URI and accepts requests in a background loop,
 * serving each on its own task so one slow service call does not hold up others. Every POST path
 * is matched first against the cluster route and then against the catalog names, which are read
 * again on each request. Start must run before Dispose has anything to undo. The keepers, the
 * tracker and the listener are shared between the two. UnannounceTracker sits between the keepers
 * and the real cluster provider and collects the unannounce tasks issued through it, so Dispose
 * can wait for them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using Evolution.Platform.Core.IoC.Funq;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Evolution.Platform.Services
{
    /// <summary>
    /// Serves a container's named-services catalog over HTTP at a base URI (the module
    /// descriptor's BaseUri), as the worker does after its services are built (worker start, step
    /// 7; the repository has no HTTP server, so this uses the framework's HttpListener):
    ///   POST &lt;base&gt;&lt;name&gt;                      JSON request of a catalog name -> 200 JSON response of that service
    ///   POST &lt;base&gt;&lt;cluster&gt;/namedservice      InvokeNamedServiceRequest -> 200 InvokeNamedServiceResult
    ///                                                  (what NamedServiceClientFactory posts)
    ///   GET  &lt;base&gt;status                            200 (the Consul HTTP check)
    /// Failures answer 500 with a ResponseStatus, as the 003 clients decode it. Start calls
    /// IServiceEventsNotifier.NotifyOnRegisterHttpRoutesEvent, then announces every catalog name
    /// and the cluster name through the container's IClusterProvider with AnnouncementKeeper;
    /// Dispose unannounces them and stops serving.
    /// </summary>
    public class NamedServicesHttpHost : IDisposable
    {
        Container                       _container;
        ILogger                         _logger;
        Uri                             _base_uri;
        string                          _cluster_name;
        TimeSpan?                       _check_interval;
        HttpListener                    _listener;
        List<AnnouncementKeeper>        _keepers = new List<AnnouncementKeeper>();
        CancellationTokenSource         _stop = new CancellationTokenSource();
        Task                            _loop;
        UnannounceTracker               _registry;

        /// <param name="cluster_name">name the cluster endpoint is announced under (the one a
        /// NamedServiceClientFactory is given), e.g. "v1/cluster/admin"; its route is
        /// cluster_name + "/namedservice".</param>
        public NamedServicesHttpHost(Container container, Uri base_uri, string cluster_name, TimeSpan? check_interval = null)
        {
            _container = container;
            _logger = container.TryResolve<ILogger>() ?? new DummyLoggerAdapter();
            _base_uri = base_uri.AbsoluteUri.EndsWith("/") ? base_uri : new Uri(base_uri.AbsoluteUri + "/");
            // Turns "/v1/cluster/admin/" into "v1/cluster/admin" so ClusterRoute equals the
            // slash-trimmed path computed in Serve. cluster_name must not be null.
            _cluster_name = cluster_name.Trim('/');
            _check_interval = check_interval;
        }

        public Uri BaseUri { get { return _base_uri; } }

        /// <summary>
        /// Relative to the base URI, e.g. "v1/cluster/admin/namedservice". The announced cluster
        /// URI is built from it the same way.
        /// </summary>
        public string ClusterRoute { get { return _cluster_name + "/namedservice"; } }

        public async Task Start()
        {
            _listener = new HttpListener();
            _listener.Prefixes.Add(_base_uri.AbsoluteUri);
            // The listener is already serving, including the status route, before any name is
            // announced below.
            _listener.Start();
            // Not awaited. Dispose closes the listener to end this loop and then waits on _loop.
            _loop = Task.Run(AcceptLoop);
            _logger.Info($"NamedServicesHttpHost: serving {_base_uri} (cluster route {ClusterRoute})");

            var notifier = _container.TryResolve<IServiceEventsNotifier>();
            if (notifier != null)
                await notifier.NotifyOnRegisterHttpRoutesEvent();

            var cluster_provider = _container.TryResolve<IClusterProvider>();
            if (cluster_provider == null)
            {
                _logger.Warning("NamedServicesHttpHost: no IClusterProvider registered, routes are not announced");
                // Returns before _registry is set, so Dispose has no unannouncements to wait for.
                return;
            }
            var registry = new UnannounceTracker(cluster_provider);
            _registry = registry;
            var catalog = _container.Resolve<INamedServicesCatalog>();
            // The names are a snapshot taken at Start. A name added to the catalog later is still
            // served, because Serve reads the catalog per request, but it is not announced.
            var names = catalog.GetAll().Select(kv => kv.Key).ToList();
            await Task.Run(() =>
            {
                // The cluster endpoint is announced first, under a null service id, then one
                // keeper per catalog name, each at base + name.
                _keepers.Add(new AnnouncementKeeper(_cluster_name, null, new Uri(_base_uri, ClusterRoute), _check_interval, registry, _logger));
                foreach (var name in names)
                    _keepers.Add(new AnnouncementKeeper(name, null, new Uri(_base_uri, name), _check_interval, registry, _logger));
            });
        }

        async Task AcceptLoop()
        {
            while (!_stop.IsCancellationRequested)
            {
                HttpListenerContext ctx;
                // GetContextAsync throws once Dispose closes the listener, which ends the loop.
                try { ctx = await _listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(ctx));
            }
        }

        async Task Serve(HttpListenerContext ctx)
        {
            int status = 200;
            string reply;
            try
            {
                var path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).Substring(_base_uri.AbsolutePath.Length).Trim('/');
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream, ctx.Request.ContentEncoding ?? Encoding.UTF8))
                    body = reader.ReadToEnd();

                // GET status is tested before the POST-only rule so the health check passes. Its
                // path match is case-sensitive, unlike the two POST routes.
                if (ctx.Request.HttpMethod == "GET" && path == "status")
                    reply = "{}";
                else if (ctx.Request.HttpMethod != "POST")
                {
                    status = 404;
                    reply = $"no route {ctx.Request.HttpMethod} /{path}";
                }
                else if (string.Equals(path, ClusterRoute, StringComparison.OrdinalIgnoreCase))
                {
                    var request = JsonConvert.DeserializeObject<InvokeNamedServiceRequest>(body);
                    var result = await _container.Resolve<INamedServiceDispatcher>().InvokeActionCommand(request);
                    // The cluster route returns the whole dispatcher result, while the catalog
                    // route below returns only its Response.
                    reply = JsonConvert.SerializeObject(result);
                }
                else if (!_container.Resolve<INamedServicesCatalog>().GetAll().Any(kv => string.Equals(kv.Key, path, StringComparison.OrdinalIgnoreCase)))
                {
                    status = 404;
                    reply = $"no route POST /{path}";
                }
                else
                {
                    // A body that is not JSON throws in JToken.Parse and is answered with 500.
                    var request = new InvokeNamedServiceRequest(path, JToken.Parse(body));
                    var result = await _container.Resolve<INamedServiceDispatcher>().InvokeActionCommand(request);
                    reply = JsonConvert.SerializeObject(result.Response);
                }
            }
            catch (Exception e)
            {
                var error = e.GetOriginalException();
                _logger.Error($"NamedServicesHttpHost: {ctx.Request.HttpMethod} {ctx.Request.Url} failed: {error.Message}");
                status = 500;
                var service_error = error as ServiceException;
                // Only a ServiceException keeps its type name, retry flag and serialized form. Any
                // other error is reported as "Exception", not retriable, and serialized as a new
                // Exception carrying only the message.
                reply = JsonConvert.SerializeObject(new ResponseStatus
                {
                    ErrorCode = service_error != null ? error.GetType().Name : "Exception",
                    Message = error.Message,
                    CanRetry = service_error != null && service_error.IsRetriable,
                    SerializedException = JsonConvert.SerializeObject(service_error != null ? error : new Exception(error.Message)),
                });
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                // Write errors, such as a client that has gone, are swallowed by the catch below.
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Hands every call on to the registry and keeps the unannounce tasks.
        /// </summary>
        class UnannounceTracker : IClusterProvider
        {
            IClusterProvider _inner;
            /// <summary>
            /// Locked on itself in UnannounceServiceAsync because unannouncements may arrive on
            /// several threads.
            /// </summary>
            public List<Task> Pending = new List<Task>();

            public UnannounceTracker(IClusterProvider inner) { _inner = inner; }

            public Task<ServerSet> GetServerSetOf(string serviceName) { return _inner.GetServerSetOf(serviceName); }

            public Task<IList<JalveTix.Types.Platform.ServiceDiscovery.ServiceInstance>> GetAllServices() { return _inner.GetAllServices(); }

            public Task<IAnnouncement> AnnounceServiceAsync(string serviceName, string serviceId, Uri uri, TimeSpan? check_interval)
            {
                return _inner.AnnounceServiceAsync(serviceName, serviceId, uri, check_interval);
            }

            public Task<Nothing> UnannounceServiceAsync(string serviceId)
            {
                var task = _inner.UnannounceServiceAsync(serviceId);
                lock (Pending)
                    Pending.Add(task);
                return task;
            }
        }

        public void Dispose()
        {
            // The keepers are disposed first, so any unannouncement they issue passes through the
            // tracker while Dispose can still wait for it.
            foreach (var keeper in _keepers)
                keeper.Dispose();
            _keepers.Clear();
            // The keepers do not wait for their unannouncements; wait here (bounded) so a
            // stopping process does not leave its routes in the registry.
            if (_registry != null)
            {
                // On timeout WaitAll returns false without throwing. An AggregateException comes
                // only from a faulted unannouncement.
                try { Task.WaitAll(_registry.Pending.ToArray(), TimeSpan.FromSeconds(5)); }
                catch (AggregateException e) { _logger.Warning($"NamedServicesHttpHost: unannounce failed: {e.GetOriginalException().Message}"); }
            }
            // Cancel stops the loop only between requests. The Close below is what breaks the
            // pending GetContextAsync.
            _stop.Cancel();
            if (_listener != null)
            {
                // Close alone: Stop then Close removes the prefixes twice, and the second removal rebinds the port.
                try { _listener.Close(); } catch (ObjectDisposedException) { }
                // Bounded wait for AcceptLoop to return. Requests already handed to their own
                // tasks are not waited for.
                try { _loop?.Wait(TimeSpan.FromSeconds(5)); } catch (AggregateException) { }
                _listener = null;
            }
        }
    }
}
