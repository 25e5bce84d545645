// Stands in for the simple service registry (not in this repository) that 001
// SimpleRegistryProvider talks to: an in-memory registry with its HTTP API, all POST + JSON:
//   v1/registry/services/get        {Name}                              -> [ServiceInstance] of that name
//   v1/registry/services/all        {}                                  -> [ServiceInstance]
//   v1/registry/services/announce   {Name, ServiceId, Uri, CheckInterval} -> {ServiceInstance} (Announcement)
//   v1/registry/services/unannounce {ServiceId}                         -> {} (Nothing); unknown id -> 404
// An empty ServiceId gets a new id; announcing a known id renews it. An instance with a check
// interval that is not renewed within three intervals is dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using JalveTix.Types.Platform.ServiceDiscovery;

namespace Stubs.Servers
{
    public class RegistryServer : StubHttpServer
    {
        class Entry
        {
            public ServiceInstance Instance;
            public DateTime LastSeenUtc;
        }

        class AnnounceService
        {
            public string Name;
            public string ServiceId;
            public Uri Uri;
            public TimeSpan? CheckInterval;
        }

        class ByName { public string Name; }
        class ById { public string ServiceId; }

        readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();

        public RegistryServer(int port) : base(port) { }

        protected override Reply Handle(string method, string path, string body, Func<string, string> header)
        {
            if (method != "POST")
                return null;
            lock (_entries)
            {
                DropExpired();
                switch (path)
                {
                    case "v1/registry/services/get":
                        var name = Read<ByName>(body)?.Name;
                        return Ok(_entries.Values.Select(e => e.Instance)
                                      .Where(i => string.Equals(i.ServiceName, name, StringComparison.InvariantCultureIgnoreCase))
                                      .ToList());
                    case "v1/registry/services/all":
                        return Ok(_entries.Values.Select(e => e.Instance).ToList());
                    case "v1/registry/services/announce":
                        var ann = Read<AnnounceService>(body);
                        if (ann == null || string.IsNullOrEmpty(ann.Name) || ann.Uri == null)
                            throw new ArgumentException("announce needs Name and Uri");
                        var id = string.IsNullOrEmpty(ann.ServiceId) ? Guid.NewGuid().ToString() : ann.ServiceId;
                        var instance = new ServiceInstance(id, ann.Name, ann.Uri, new List<string>(), ann.CheckInterval);
                        _entries[id] = new Entry { Instance = instance, LastSeenUtc = DateTime.UtcNow };
                        return Ok(new { ServiceInstance = instance });
                    case "v1/registry/services/unannounce":
                        var sid = Read<ById>(body)?.ServiceId;
                        if (sid == null || !_entries.Remove(sid))
                            return new Reply(404, $"unknown service id '{sid}'");
                        return Ok(new { });
                    default:
                        return null;
                }
            }
        }

        void DropExpired()
        {
            var now = DateTime.UtcNow;
            foreach (var id in _entries.Where(kv => kv.Value.Instance.CheckInterval is TimeSpan ci && ci > TimeSpan.Zero
                                                    && now - kv.Value.LastSeenUtc > ci + ci + ci)
                                       .Select(kv => kv.Key).ToList())
                _entries.Remove(id);
        }
    }

    /// <summary>
    /// Announces stand-in routes to a registry stand-in (or the real registry) on 127.0.0.1, as
    /// the program does for the business stand-ins when given --registry-port.
    /// </summary>
    public static class RegistryAnnouncer
    {
        /// <summary>Each route is announced under its own name at BaseUri + route.</summary>
        public static void Announce(int registryPort, StubHttpServer server, IEnumerable<string> routes)
        {
            foreach (var route in routes)
                Announce(registryPort, route, new Uri(server.BaseUri, route));
        }

        /// <summary>A cluster stand-in is announced under its cluster name at its endpoint.</summary>
        public static void Announce(int registryPort, ClusterServer server)
        {
            Announce(registryPort, server.Cluster, new Uri(server.BaseUri, server.Route));
        }

        public static void Announce(int registryPort, string name, Uri uri)
        {
            using (var http = new System.Net.Http.HttpClient(new System.Net.Http.HttpClientHandler { UseProxy = false }))
            {
                var json = Newtonsoft.Json.JsonConvert.SerializeObject(new { Name = name, ServiceId = (string)null, Uri = uri });
                var content = new System.Net.Http.StringContent(json, System.Text.Encoding.UTF8, "application/json");
                http.PostAsync($"http://127.0.0.1:{registryPort}/v1/registry/services/announce", content).Result.EnsureSuccessStatusCode();
            }
        }
    }
}
