// Console entry of the server stand-ins (see README.md, "Server stand-ins"). Each --<server> <port> option
// starts that stand-in on 127.0.0.1:<port>; with --registry-port (or --registry) the business
// stand-ins announce their routes to the registry at 127.0.0.1:<registry port>.
//   Stubs.Servers --registry 8085 --consul 8500 --dialogs 9101 --gateway 9102 --admin 9103
//                 --orchestrator 9104 --host 9105 --activities 9106
//                 [--registry-port 8085] [--gateway-user name:password ...]
using System;
using System.Collections.Generic;
using System.Threading;

namespace Stubs.Servers
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var ports = new Dictionary<string, int>();
            var users = new Dictionary<string, string>();
            int? registry_port = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                var name = args[i].TrimStart('-').ToLowerInvariant();
                var value = args[i + 1];
                if (name == "gateway-user")
                {
                    var parts = value.Split(':', 2);
                    users[parts[0]] = parts.Length > 1 ? parts[1] : "";
                }
                else if (name == "registry-port")
                    registry_port = int.Parse(value);
                else
                    ports[name] = int.Parse(value);
            }
            if (ports.Count == 0)
            {
                Console.Error.WriteLine("usage: Stubs.Servers [--registry P] [--consul P] [--dialogs P] [--gateway P] [--admin P] [--orchestrator P] [--host P] [--activities P] [--registry-port P] [--gateway-user name:password]...");
                return 2;
            }
            registry_port ??= ports.TryGetValue("registry", out var rp) ? rp : (int?)null;

            var started = new List<StubHttpServer>();
            var done = new ManualResetEventSlim();
            var store = new DialogStore();
            void Run(StubHttpServer server, IEnumerable<string> routes, string what)
            {
                server.Start();
                started.Add(server);
                server.Stopping.Register(() => done.Set());
                Console.WriteLine($"{what} listening on {server.BaseUri}{(server as ClusterServer)?.Route}");
                if (routes != null && registry_port.HasValue)
                    RegistryAnnouncer.Announce(registry_port.Value, server, routes);
                if (server is ClusterServer cluster && registry_port.HasValue)
                    RegistryAnnouncer.Announce(registry_port.Value, cluster);
            }

            if (ports.TryGetValue("registry", out var p)) Run(new RegistryServer(p), null, "registry");
            if (ports.TryGetValue("consul", out p)) Run(new ConsulAgentServer(p), null, "consul agent");
            if (ports.TryGetValue("dialogs", out p)) Run(new DialogServiceServer(p, store), DialogServiceServer.Routes, "dialog service");
            if (ports.TryGetValue("gateway", out p)) Run(new ApiGatewayServer(p, users, store), ApiGatewayServer.InternalRoutes, "api gateway");
            if (ports.TryGetValue("orchestrator", out p)) Run(new OrchestratorServer(p), OrchestratorServer.Routes, "orchestrator");
            if (ports.TryGetValue("admin", out p)) Run(new AdminServer(p), null, "admin cluster");
            if (ports.TryGetValue("host", out p)) Run(new HostClusterServer(p), null, "host cluster");
            if (ports.TryGetValue("activities", out p)) Run(new ActivitiesServer(p), null, "activities cluster");

            // Ctrl-C and SIGTERM reach the servers' host lifetime, which stops them.
            done.Wait();
            foreach (var server in started)
                server.Dispose();
            return 0;
        }
    }
}
