/*
 * Talks HTTP and JSON to a Consul agent on the loopback address. Registration PUTs a
 * RegisterService body carrying a routing tag, this machine's host name, the port of the given
 * address and an HTTP check on its status path. Lookups read the health endpoint for each service
 * name, after listing the names from the catalog when all services are wanted. Each entry's
 * Service part is mapped to a ServiceInstance. Lookups and deregistration share one client with a
 * 90-second timeout, and registration builds its own with 30 seconds.
 */
namespace Evolution.Platform.Registry.Consul
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;

    using ZALTEVAN.Core;
    using ZALTEVAN.Core.Http;
    using ZALTEVAN.Core.Logging;
    using JalveTix.Types.Platform.ServiceDiscovery;

    using Newtonsoft.Json;

    public class ConsulRestClient
    {
        // from configuration
        private readonly int _consulPort = 8500;

        private RestClient _client;
        private ILogger _logger;

        public ConsulRestClient(int port, ILogger logger)
        {
            this._logger = logger;
            this._consulPort = port == 0 ? 8500 : port;

            var client_uri = new Uri($"http://127.0.0.1:{this._consulPort}");
            this._client = HttpRest.NewClient(client_uri, TimeSpan.FromSeconds(90), this._logger);
        }

        public Task<Nothing> RegisterServiceAsync(
            string serviceId,
            string serviceName,
            Uri address,
            TimeSpan time_to_live)
        {
            // Service Registration
            // See: https://www.consul.io/api/agent/service#register-service
            var service = new RegisterService()
            {
                ID = string.IsNullOrEmpty(serviceId) ? Guid.NewGuid().ToString() : serviceId,
                Name = serviceName,
                Tags = new[] { $"urlprefix-/{serviceName}" },
                Address = Dns.GetHostName(),
                Port = address.Port,
                Check = new Check
                {
                    HTTP = $"{address}status",
                    Interval = $"{10}s",
                    TTL = $"{9}s"
                }
            };

            var client_uri = new Uri($"http://127.0.0.1:{this._consulPort}");
            // Registration uses its own client, with a 30-second timeout, against the same base
            // address. The agent's reply string is discarded and Nothing is returned.
            var client = HttpRest.NewClient(client_uri, TimeSpan.FromSeconds(30), this._logger);
            return client.PutAsync<RegisterService, string>("v1/agent/service/register", service)
                .Then(s => new Nothing(), null);
        }

        public Task<IList<ServiceInstance>> FindServiceAsync(string serviceName)
        {
            // Every entry is mapped whatever its check status, so any filtering is left to the
            // caller.
            var url = $"v1/health/service/{serviceName}";
            return this._client.GetAsync<HealthService[]>(url)
                .Then(
                    health_array =>
                        {
                            IList<ServiceInstance> service_list = new List<ServiceInstance>();
                            foreach (var hs in health_array)
                            {
                                service_list.Add(hs.Service.AsServiceInstance());
                            }

                            return service_list;
                        },
                    null);
        }

        /// <summary>
        /// The catalog lists the service names (v1/catalog/services); the health endpoint of each
        /// name gives its instances, kept when health_condition holds.
        /// </summary>
        public async Task<IList<ServiceInstance>> FindAllServices(Func<HealthService, bool> health_condition)
        {
            var names = await this._client.GetAsync<Dictionary<string, string[]>>("v1/catalog/services");
            // A null catalog reply counts as empty. One health request per name runs concurrently,
            // and Task.WhenAll faults if any of them fails: a catalog with keys "web" and "db"
            // gives two requests.
            var per_name = await Task.WhenAll((names ?? new Dictionary<string, string[]>()).Keys.Select(
                name => this._client.GetAsync<IList<HealthService>>($"v1/health/service/{name}")));

            // A name whose reply is null is skipped. health_condition filters the entries before
            // they are mapped.
            IList<ServiceInstance> all_services = per_name
                               .Where(hs_list => hs_list != null)
                               .SelectMany(hs_list => hs_list)
                               .Where(health_condition)
                               .Select(
                                   hs_item => hs_item
                                       .Service.AsServiceInstance())
                               .ToList();
            return all_services;
        }

        public Task<Nothing> DeregisterServiceAsync(string serviceId)
        {
            // Goes through the shared client, whose base is the loopback agent address on the
            // configured port. The agent deregisters on PUT.
            return this._client.PutAsync<string>($"/v1/agent/service/deregister/{serviceId}", "")
                .Then(resp => new Nothing(), null);
        }
    }

    public class HealthCheck
    {
        public string HTTP { get; set; }
        public string Interval { get; set; }
    }

    /// <summary>
    /// Body of the registration PUT. Its property names serialize as written, matching the agent's
    /// field names.
    /// </summary>
    public class RegisterService
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public IList<string> Tags { get; set; }
        public int Port { get; set; }
        public string Address { get; set; }
        public Check Check { get; set; }
    }
}
