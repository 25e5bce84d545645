/*
 * Implements the cluster provider over a Consul agent reached through ConsulRestClient. It turns
 * agent replies into ServerSet and ServiceInstance lists, and successful registrations into
 * Announcement objects. The port goes straight to the REST client, where 0 selects the agent's
 * default 8500. A lookup by name returns every instance the health endpoint lists, while
 * GetAllServices keeps only those whose checks all pass.
 */
namespace Evolution.Platform.Registry.Consul
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using ZALTEVAN.Core;
    using ZALTEVAN.Core.Logging;
    using ZALTEVAN.Core.ServiceDiscovery;
    using JalveTix.Types.Platform.ServiceDiscovery;

    public class ConsulProvider : IClusterProvider
    {
        private readonly int _consulPort;
        private ILogger _logger;
        private ConsulRestClient _client;

        public ConsulProvider(ILogger logger, int port = 0)
        {
            this._logger = logger;
            this._consulPort = port;

            this._client = new ConsulRestClient(port, this._logger);
        }

        /// <summary>
        /// The ServerSet carries the requested name and the unfiltered instances from
        /// FindServiceAsync.
        /// </summary>
        public Task<ServerSet> GetServerSetOf(string name)
        {
            return this._client.FindServiceAsync(name)
                .Then(services =>
                {
                    var server_set = new ServerSet(name, services);
                    return server_set;
                }, null);
        }

        public Task<IList<ServiceInstance>> GetAllServices()
        {
            // AllCheckStatusPass keeps an entry only when every check reports "passing"; an entry
            // with no checks passes.
            return this._client.FindAllServices(HealthService.AllCheckStatusPass);
        }

        public Task<IAnnouncement> AnnounceServiceAsync(
            string serviceName,
            string serviceId,
            Uri uri,
            TimeSpan? maybe_check_interval)
        {
            // The returned announcement completes only after the registration task, and carries its
            // failures. Exceptions thrown synchronously while starting the call are caught below.
            try
            {
                // The interval, 10 seconds by default, goes into the returned ServiceInstance.
                var check_interval = maybe_check_interval ?? TimeSpan.FromSeconds(10);
                // The id registered is the one returned, so a keeper can renew and deregister it.
                serviceId = string.IsNullOrEmpty(serviceId) ? Guid.NewGuid().ToString() : serviceId;
                var task = this._client.RegisterServiceAsync(serviceId, serviceName, uri, check_interval);
                return task.ContinueWith(t =>
                {
                    // GetResult rethrows the registration's own exception rather than an
                    // AggregateException, so the continuation faults with it and no Announcement
                    // is built.
                    t.GetAwaiter().GetResult();
                    return (IAnnouncement)
                        new Announcement(
                            new ServiceInstance(serviceId, serviceName, uri, new List<string>(), check_interval));
                });
            }
            catch (Exception ex)
            {
                return TaskFailed.FromException<IAnnouncement>(ex);
            }
        }

        public Task<Nothing> UnannounceServiceAsync(string serviceId)
        {
            return this._client.DeregisterServiceAsync(serviceId);
        }
    }

    /// <summary>
    /// Check definition sent inside the registration body. Its values are strings in the agent's
    /// duration format, such as "10s".
    /// </summary>
    public class Check
    {
        public string Script { get; set; }
        public string Tcp { get; set; }
        public string HTTP { get; set; }
        public string Interval { get; set; }
        public string TTL { get; set; }
    }

    /// <summary>
    /// Check part of a service entry read back from the agent. AsServiceInstance passes its TTL on
    /// to the ServiceInstance.
    /// </summary>
    public class AgentCheck
    {
        public TimeSpan TTL { get; set; }
    }

    /// <summary>
    /// Node part of each health entry.
    /// </summary>
    public class NodeT
    {
        public string Node { get; set; }
        public string Address { get; set; }
    }
}
