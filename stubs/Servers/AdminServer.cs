// Stands in for the admin cluster (not in this repository): the named-service endpoint
// "v1/cluster/admin/namedservice" that 001 NamedServiceClientFactory (GetAdminServices) posts
// InvokeNamedServiceRequest {ServiceName, Request, CorrelationId} to, answering
// InvokeNamedServiceResult {CorrelationId, Response}. Served names (in-memory groups):
//   v1/cluster/admin/ListGroups   -> [Group]
//   v1/cluster/admin/CreateGroup  {Body:{GroupName}} -> Group with a new GroupId
//   v1/cluster/admin/DeleteGroup  {Body:{GroupId}}   -> bool (false if unknown)
// Any other name -> 500 "no named service" (as the platform's dispatcher does for names its
// catalog lacks).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Evolution.Platform.Services;
using JalveTix.Types.Admin.Commands;
using JalveTix.Types.Admin.DTO;
using Newtonsoft.Json;

namespace Stubs.Servers
{
    public class AdminServer : StubHttpServer
    {
        public const string ClusterName = "v1/cluster/admin";
        public const string ClusterRoute = "v1/cluster/admin/namedservice";

        readonly List<Group> _groups = new List<Group>();
        long _next_group_id = 1;

        public AdminServer(int port) : base(port) { }

        protected override Reply Handle(string method, string path, string body, Func<string, string> header)
        {
            if (method != "POST" || path != ClusterRoute)
                return null;
            var invoke = Read<InvokeNamedServiceRequest>(body);
            var input = JsonConvert.SerializeObject(invoke.Request);
            object response;
            lock (_groups)
                switch (invoke.ServiceName)
                {
                    case "v1/cluster/admin/ListGroups":
                        response = _groups.ToList();
                        break;
                    case "v1/cluster/admin/CreateGroup":
                        var create = JsonConvert.DeserializeObject<CreateGroupQueryBack>(input);
                        var group = new Group { GroupId = _next_group_id++, GroupName = create?.Body?.GroupName };
                        _groups.Add(group);
                        response = group;
                        break;
                    case "v1/cluster/admin/DeleteGroup":
                        var delete = JsonConvert.DeserializeObject<DeleteGroupCommandBack>(input);
                        response = _groups.RemoveAll(g => g.GroupId == delete?.Body?.GroupId) > 0;
                        break;
                    default:
                        throw new KeyNotFoundException($"no named service '{invoke.ServiceName}'");
                }
            return Ok(new InvokeNamedServiceResult { CorrelationId = invoke.CorrelationId, Response = response });
        }
    }
}
