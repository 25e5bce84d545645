/*
 * Holds the settings of one gateway route. Incoming requests are matched on the upstream path
 * template, host and HTTP methods. They are forwarded using the downstream scheme, path template
 * and host/port list. Each route also carries its own options for authentication, caching, load
 * balancing, quality of service, rate limiting and handler settings, plus header transforms and
 * the claims, headers and query values added to the request. The class only carries values and has
 * no logic of its own.
 */
using System.Collections.Generic;

namespace JalveTix.Settings.APIGateway
{
    /// <summary>
    /// One gateway route: upstream (what the gateway serves) to downstream (where it forwards).
    /// The constructor creates every collection and option object, so their members can be set at once.
    /// </summary>
    public class FileReRoute
    {
        /// <summary>
        /// The strings, the UpstreamHttpMethod array and the value members are not set here, so
        /// they start as null, 0 or false.
        /// </summary>
        public FileReRoute()
        {
            AddClaimsToRequest = new Dictionary<string, string>();
            AddHeadersToRequest = new Dictionary<string, string>();
            AddQueriesToRequest = new Dictionary<string, string>();
            DownstreamHeaderTransform = new Dictionary<string, string>();
            UpstreamHeaderTransform = new Dictionary<string, string>();
            AuthenticationOptions = new FileAuthenticationOptions();
            DelegatingHandlers = new List<string>();
            DownstreamHostAndPorts = new List<FileHostAndPort>();
            FileCacheOptions = new FileCacheOptions();
            HttpHandlerOptions = new FileHttpHandlerOptions();
            LoadBalancerOptions = new FileLoadBalancerOptions();
            QoSOptions = new FileQoSOptions();
            RateLimitOptions = new FileRateLimitRule();
        }

        /// <summary>
        /// The setters are public, so the instances created in the constructor can be replaced,
        /// even with null; they are non-null only until a setter is used.
        /// </summary>
        public Dictionary<string, string> AddClaimsToRequest { get; set; }
        public Dictionary<string, string> AddHeadersToRequest { get; set; }
        public Dictionary<string, string> AddQueriesToRequest { get; set; }
        public Dictionary<string, string> DownstreamHeaderTransform { get; set; }
        public Dictionary<string, string> UpstreamHeaderTransform { get; set; }
        public FileAuthenticationOptions AuthenticationOptions { get; set; }
        public List<string> DelegatingHandlers { get; set; }
        public List<FileHostAndPort> DownstreamHostAndPorts { get; set; }
        public string DownstreamPathTemplate { get; set; }
        public string DownstreamScheme { get; set; }
        public FileCacheOptions FileCacheOptions { get; set; }
        public FileHttpHandlerOptions HttpHandlerOptions { get; set; }
        public string Key { get; set; }
        public FileLoadBalancerOptions LoadBalancerOptions { get; set; }
        public int Priority { get; set; }
        public FileQoSOptions QoSOptions { get; set; }
        public FileRateLimitRule RateLimitOptions { get; set; }
        public bool ReRouteIsCaseSensitive { get; set; }
        public string RequestIdKey { get; set; }
        public string ServiceName { get; set; }
        public int Timeout { get; set; }
        public string UpstreamHost { get; set; }
        /// <summary>
        /// Not created by the constructor, so it stays null until assigned, unlike the route's
        /// lists and dictionaries.
        /// </summary>
        public string[] UpstreamHttpMethod { get; set; }
        public string UpstreamPathTemplate { get; set; }
    }
}
