/*
 * Describes the JSON of the agent's health endpoint entries, each a node, a service and its
 * checks. It converts the service part into the platform's ServiceInstance and ServerSet.
 * AllCheckStatusPass is the filter ConsulProvider hands to ConsulRestClient.FindAllServices.
 */
namespace Evolution.Platform.Registry.Consul
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ZALTEVAN.Core;
    using ZALTEVAN.Core.Json;
    using JalveTix.Types.Platform.ServiceDiscovery;

    using Newtonsoft.Json;

    public class Service
    {
        public string Address { get; set; }
        public string ID { get; set; }
        // The agent's health endpoint names the service "Service".
        [JsonProperty("Service")]
        public string Name { get; set; }
        public IList<string> Tags { get; set; }
        public int Port { get; set; }

        /// <summary>
        /// Read through DurationTimespanConverter, and left out of written JSON when null.
        /// </summary>
        [JsonConverter(typeof(DurationTimespanConverter))]
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TimeSpan? TTL { get; set; }
        public AgentCheck Check { get; set; }
    }

    public class CheckStatus
    {
        /// <summary>
        /// Compared with Equals, so only exactly "passing", in lowercase, counts.
        /// </summary>
        public static readonly string Passing = "passing";

        public string Node { get; set; }
        public string CheckID { get; set; }
        public string Name { get; set; }
        public string Status { get; set; }
        public string Notes { get; set; }
        public string Output { get; set; }
        public string ServiceID { get; set; }
        public string ServiceName { get; set; }
    }

    public class HealthService
    {
        public NodeT Node { get; set; }
        public Service Service { get; set; }
        public IList<CheckStatus> Checks { get; set; }

        public static bool AllCheckStatusPass(HealthService service)
        {
            // All returns true for an empty list, so an entry without checks passes.
            return service.Checks.All(check => check.Status.Equals(CheckStatus.Passing));
        }
    }

    public class GetServiceHealthResponseList : List<HealthService>
    {
    }

    internal static class ServiceExtensions
    {
        public static ServiceInstance AsServiceInstance(this Service service)
        {
            string uri_str;
            if (service.Port > 0)
            {
                uri_str = $"{service.Address}:{service.Port}";
            }
            else
            {
                uri_str = $"{service.Address}";
            }

            // The agent keeps the address as registered (a host name, no scheme).
            var uri = new Uri(uri_str.Contains("://") ? uri_str : "http://" + uri_str);
            // Tags are copied into a new list. The TTL comes from the service's Check when there
            // is one, otherwise it is null.
            return new ServiceInstance(
                service.ID,
                service.Name,
                uri,
                new List<string>(service.Tags),
                service.Check?.TTL);
        }

        /// <summary>
        /// The group key becomes the name of the server set.
        /// </summary>
        public static ServerSet ToServerSet(this IGrouping<string, Service> service_group)
        {
            return new ServerSet(
                service_group.Key,
                service_group.Select(s => s.AsServiceInstance()).ToList());
        }
    }
}
