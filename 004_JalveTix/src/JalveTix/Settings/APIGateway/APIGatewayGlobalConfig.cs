/*
 * Models the gateway's configuration as plain settable classes: global settings with service
 * discovery and rate limiting, and a set of routes and aggregates. Constructors create nested
 * option objects and lists so that callers can set members straight away, as the example builders
 * do. APIGatewayGlobalConfigExamples builds two filled-in objects: one global config, and one
 * route set holding a single route that shows each section in use.
 */
using JalveTix.Command;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace JalveTix.Settings.APIGateway
{
    /// <summary>
    /// Top-level gateway settings. The constructor creates both nested option objects, so only
    /// RequestIdKey and BaseUrl start null.
    /// </summary>
    public class APIGatewayGlobalConfig
    {
        public string RequestIdKey { get; set; }
        public FileServiceDiscoveryProvider ServiceDiscoveryProvider { get; set; }
        public FileRateLimitOptions RateLimitOptions { get; set; }
        public string BaseUrl { get; set; }

        public APIGatewayGlobalConfig()
        {
            ServiceDiscoveryProvider = new FileServiceDiscoveryProvider();
            RateLimitOptions = new FileRateLimitOptions();
        }
    }

    /// <summary>
    /// Location and access details of the service discovery backend; every member is left at its
    /// type default.
    /// </summary>
    public class FileServiceDiscoveryProvider
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string Type { get; set; }
        public string Token { get; set; }
    }

    public class FileRateLimitOptions
    {
        /// <summary>
        /// Clients are told apart by a ClientId header, counters use a fixed prefix, and rejected
        /// requests get status 429 (Too Many Requests). QuotaExceededMessage stays null, and rate
        /// limit headers stay enabled.
        /// </summary>
        public FileRateLimitOptions()
        {
            ClientIdHeader = "ClientId";
            RateLimitCounterPrefix = "ocelot";
            HttpStatusCode = 429;
        }

        public string ClientIdHeader { get; set; }
        public string QuotaExceededMessage { get; set; }
        public string RateLimitCounterPrefix { get; set; }
        public bool DisableRateLimitHeaders { get; set; }
        public int HttpStatusCode { get; set; }
    }

    public static class APIGatewayGlobalConfigExamples
    {
        /// <summary>
        /// Returns a new object on each call. It relies on the constructor having created
        /// RateLimitOptions and ServiceDiscoveryProvider, or the nested assignments would throw.
        /// </summary>
        public static APIGatewayGlobalConfig GetAPIGatewayGlobalConfigExample()
        {
            APIGatewayGlobalConfig tmp_ret = new APIGatewayGlobalConfig();
            tmp_ret.BaseUrl = "http://hostname:5000";
            tmp_ret.RateLimitOptions.ClientIdHeader = "ClientIdHeader";
            tmp_ret.RateLimitOptions.DisableRateLimitHeaders = true;
            tmp_ret.RequestIdKey = "request_id_key";
            tmp_ret.ServiceDiscoveryProvider.Host = "host";
            tmp_ret.ServiceDiscoveryProvider.Port = 5555;
            tmp_ret.ServiceDiscoveryProvider.Token = "token";
            tmp_ret.ServiceDiscoveryProvider.Type = "type";
            return tmp_ret;
        }

        public static APIGatewayReRoutes GetAPIGatewayReRoutesConfigExample()
        {
            // Builds one route with every section filled and adds it to the route set, while
            // Aggregates stays empty. FileReRoute's collections and nested options must already
            // exist after its construction for these Add calls and member assignments to work.
            APIGatewayReRoutes tmp_ret = new APIGatewayReRoutes();
            FileReRoute tmp_rout = new FileReRoute();
            tmp_rout.AddClaimsToRequest.Add("claims_name_to_add_1", "claims_value_to_add_1");
            tmp_rout.AddHeadersToRequest.Add("header_name_to_add_1", "header_value_to_add_1");
            tmp_rout.AddQueriesToRequest.Add("query_name_to_add_1", "query_value_to_add_1");

            tmp_rout.AuthenticationOptions.AllowedScopes.Add("allowedscope");
            tmp_rout.AuthenticationOptions.AuthenticationProviderKey = "auth_provider_key";

            tmp_rout.DelegatingHandlers.Add("delegating_handler_1");

            tmp_rout.DownstreamHeaderTransform.Add("headertransform_key_1", "headertransform_value_1");

            tmp_rout.DownstreamHostAndPorts.Add(new FileHostAndPort { Host = "host1", Port = 10000 });

            tmp_rout.DownstreamPathTemplate = "path_template";
            tmp_rout.DownstreamScheme = "http";

            tmp_rout.FileCacheOptions.Region = "region";
            tmp_rout.FileCacheOptions.TtlSeconds = 90;

            tmp_rout.HttpHandlerOptions.AllowAutoRedirect = true;
            tmp_rout.HttpHandlerOptions.UseCookieContainer = true;
            tmp_rout.HttpHandlerOptions.UseTracing = true;

            tmp_rout.Key = "key";
            tmp_rout.Priority = 30;
            tmp_rout.RequestIdKey = "request_id_key";

            tmp_rout.LoadBalancerOptions.Expiry = 60;
            tmp_rout.LoadBalancerOptions.Key = "key";
            tmp_rout.LoadBalancerOptions.Type = "type";

            tmp_rout.ReRouteIsCaseSensitive = false;
            tmp_rout.ServiceName = "servicename";
            tmp_rout.Timeout = 30;
            tmp_rout.UpstreamHeaderTransform.Add("headertransform_key_1", "headertransform_value_1");
            tmp_rout.UpstreamHost = "host";
            // The method list is built as a List and then converted, so UpstreamHttpMethod ends up
            // as a string array holding only "get".
            List<string> tmp_list = new List<string>();
            tmp_list.Add("get");
            tmp_rout.UpstreamHttpMethod = tmp_list.ToArray();
            tmp_rout.UpstreamPathTemplate = "path_tmlate";

            tmp_ret.ReRoutes.Add(tmp_rout);
            return tmp_ret;

        }
    }

    /// <summary>
    /// Both lists start empty rather than null, so routes and aggregates can be added at once.
    /// </summary>
    public class APIGatewayReRoutes
    {
        public List<FileReRoute> ReRoutes { get; set; }
        public List<FileAggregateReRoute> Aggregates { get; set; }

        public APIGatewayReRoutes()
        {
            ReRoutes = new List<FileReRoute>();
            Aggregates = new List<FileAggregateReRoute>();
        }
    }

    public class FileHostAndPort
    {
        public string Host { get; set; }
        public int Port { get; set; }
    }


    public class FileAggregateReRoute
    {
        public List<string> ReRouteKeys { get; set; }

        public string UpstreamPathTemplate { get; set; }

        public string UpstreamHost { get; set; }

        public bool ReRouteIsCaseSensitive { get; set; }

        public string Aggregator { get; set; }

        /// <summary>
        /// Read-only and rebuilt on every read: it returns a new list holding only "Get", so
        /// anything added to a returned list is lost on the next read.
        /// </summary>
        public List<string> UpstreamHttpMethod
        {
            get
            {
                return new List<string>
                {
                    "Get"
                };
            }
        }

        public int Priority { get; set; }

        /// <summary>
        /// Aggregates default to priority 1, and the route key list stays null until it is
        /// assigned.
        /// </summary>
        public FileAggregateReRoute()
        {
            Priority = 1;
        }
    }

    /// <summary>
    /// Cache time to live in seconds and a region name, which start at zero and null.
    /// </summary>
    public class FileCacheOptions
    {
        public int TtlSeconds { get; set; }

        public string Region { get; set; }
    }

    public class FileQoSOptions
    {
        public int ExceptionsAllowedBeforeBreaking { get; set; }

        public int DurationOfBreak { get; set; }

        public int TimeoutValue { get; set; }

        /// <summary>
        /// Defaults: break after three exceptions, a break duration of 30000 and a timeout of
        /// 10000.
        /// </summary>
        public FileQoSOptions()
        {
            TimeoutValue = 10000;
            DurationOfBreak = 30000;
            ExceptionsAllowedBeforeBreaking = 3;
        }
    }

    public class FileRateLimitRule
    {
        /// <summary>
        /// Only the whitelist is created here: rate limiting stays off, and Period stays null until
        /// it is set.
        /// </summary>
        public FileRateLimitRule()
        {
            ClientWhitelist = new List<string>();
        }

        public List<string> ClientWhitelist { get; set; }

        public bool EnableRateLimiting { get; set; }

        public string Period { get; set; }

        public double PeriodTimespan { get; set; }

        public long Limit { get; set; }
    }

    public class FileAuthenticationOptions
    {
        /// <summary>
        /// The scope list starts empty so scopes can be added directly; the provider key stays
        /// null.
        /// </summary>
        public FileAuthenticationOptions()
        {
            AllowedScopes = new List<string>();
        }

        public string AuthenticationProviderKey { get; set; }

        public List<string> AllowedScopes { get; set; }
    }

    public class FileHttpHandlerOptions
    {
        /// <summary>
        /// Redirects and the cookie container are switched off explicitly. Tracing is also off, as
        /// the bool default.
        /// </summary>
        public FileHttpHandlerOptions()
        {
            AllowAutoRedirect = false;
            UseCookieContainer = false;
        }

        public bool AllowAutoRedirect { get; set; }

        public bool UseCookieContainer { get; set; }

        public bool UseTracing { get; set; }
    }

    /// <summary>
    /// Load balancer type, key and expiry, all left at their type defaults.
    /// </summary>
    public class FileLoadBalancerOptions
    {
        public string Type { get; set; }
        public string Key { get; set; }
        public int Expiry { get; set; }
    }
}
