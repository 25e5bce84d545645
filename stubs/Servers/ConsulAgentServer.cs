// Stands in for a Consul agent's HTTP API (the outside server that 001 ConsulProvider /
// ConsulRestClient call), from an in-memory catalog, with Consul's verbs and JSON shapes:
//   PUT v1/agent/service/register          {ID, Name, Tags, Address, Port, Check{HTTP, Interval, TTL}} -> 200, empty body
//   PUT v1/agent/service/deregister/<id>   -> 200, empty body; unknown id -> 404
//   GET v1/health/service/<name>           -> [{Node{Node,Address}, Service{ID,Service,Tags,Address,Port}, Checks[...]}]
//   GET v1/catalog/services                -> {"<name>": [tags...]}
// Another verb on a known path -> 405. Checks are not run: each registered service reports one
// check "service:<id>" with Status "passing" (the agent itself does not probe anything here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace Stubs.Servers
{
    public class ConsulAgentServer : StubHttpServer
    {
        class Registration
        {
            public string ID;
            public string Name;
            public List<string> Tags;
            public string Address;
            public int Port;
        }

        readonly Dictionary<string, Registration> _services = new Dictionary<string, Registration>();
        const string NodeName = "stub-agent";

        public ConsulAgentServer(int port) : base(port) { }

        protected override Reply Handle(string method, string path, string body, Func<string, string> header)
        {
            lock (_services)
            {
                if (path == "v1/agent/service/register")
                {
                    if (method != "PUT") return new Reply(405, "method not allowed");
                    var j = JObject.Parse(body);
                    var reg = new Registration
                    {
                        ID = (string)j["ID"] ?? (string)j["Name"],
                        Name = (string)j["Name"],
                        Tags = j["Tags"]?.ToObject<List<string>>() ?? new List<string>(),
                        Address = (string)j["Address"] ?? "",
                        Port = (int?)j["Port"] ?? 0,
                    };
                    if (string.IsNullOrEmpty(reg.Name))
                        return new Reply(400, "Missing service name");
                    _services[reg.ID] = reg;
                    return new Reply(200, "", raw: true);
                }
                if (path.StartsWith("v1/agent/service/deregister/"))
                {
                    if (method != "PUT") return new Reply(405, "method not allowed");
                    var id = path.Substring("v1/agent/service/deregister/".Length);
                    if (!_services.Remove(id))
                        return new Reply(404, $"Unknown service ID \"{id}\"");
                    return new Reply(200, "", raw: true);
                }
                if (path.StartsWith("v1/health/service/"))
                {
                    if (method != "GET") return new Reply(405, "method not allowed");
                    var name = Uri.UnescapeDataString(path.Substring("v1/health/service/".Length));
                    return Ok(_services.Values.Where(s => s.Name == name).Select(s => new
                    {
                        Node = new { Node = NodeName, Address = "127.0.0.1" },
                        Service = new { s.ID, Service = s.Name, s.Tags, s.Address, s.Port },
                        Checks = new[] { new { Node = NodeName, CheckID = "service:" + s.ID, Name = $"Service '{s.Name}' check",
                                               Status = "passing", Notes = "", Output = "", ServiceID = s.ID, ServiceName = s.Name } },
                    }).ToList());
                }
                if (path == "v1/catalog/services")
                {
                    if (method != "GET") return new Reply(405, "method not allowed");
                    return Ok(_services.Values.GroupBy(s => s.Name)
                                       .ToDictionary(g => g.Key, g => g.SelectMany(s => s.Tags).Distinct().ToList()));
                }
                return null;
            }
        }
    }
}
