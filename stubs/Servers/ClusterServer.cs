// Common base of the cluster stand-ins in this folder (AdminServer, HostClusterServer,
// ActivitiesServer; not itself a stand-in): a cluster's named-service endpoint, POST <Route>, to
// which 001 NamedServiceClientFactory posts InvokeNamedServiceRequest {ServiceName, Request,
// CorrelationId} and reads back InvokeNamedServiceResult {CorrelationId, Response}. The cluster is
// announced to the registry under <Cluster> at that endpoint. A name the stand-in does not serve
// -> 500 "no named service" (as the platform's dispatcher does for names its catalog lacks).
using System;
using System.Collections.Generic;
using Evolution.Platform.Services;
using Newtonsoft.Json;

namespace Stubs.Servers
{
    public abstract class ClusterServer : StubHttpServer
    {
        /// <summary>The cluster's name in the registry.</summary>
        public string Cluster { get; }

        /// <summary>The named-service endpoint's route, e.g. "v1/cluster/admin/namedservice".</summary>
        public string Route { get; }

        protected ClusterServer(int port, string cluster, string route) : base(port)
        {
            Cluster = cluster;
            Route = route;
        }

        protected override Reply Handle(string method, string path, string body, Func<string, string> header)
        {
            if (method != "POST" || path != Route)
                return null;
            var invoke = Read<InvokeNamedServiceRequest>(body);
            var response = Invoke(invoke.ServiceName, JsonConvert.SerializeObject(invoke.Request));
            return Ok(new InvokeNamedServiceResult { CorrelationId = invoke.CorrelationId, Response = response });
        }

        /// <summary>Answers the named service <paramref name="name"/>; input is its request as JSON.</summary>
        protected abstract object Invoke(string name, string input);

        protected static Exception NoService(string name)
        {
            return new KeyNotFoundException($"no named service '{name}'");
        }
    }
}
