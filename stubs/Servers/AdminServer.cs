// Stands in for the admin cluster (not in this repository): the named-service endpoint
// "v1/cluster/admin/namedservice" (see ClusterServer) that 001 NamedServiceClientFactory
// (GetAdminServices) posts to. Served names (in-memory groups):
//   v1/cluster/admin/ListGroups   -> [Group]
//   v1/cluster/admin/CreateGroup  {Body:{GroupName}} -> Group with a new GroupId
//   v1/cluster/admin/DeleteGroup  {Body:{GroupId}}   -> bool (false if unknown)
using System.Collections.Generic;
using System.Linq;
using JalveTix.Types.Admin.Commands;
using JalveTix.Types.Admin.DTO;
using Newtonsoft.Json;

namespace Stubs.Servers
{
    public class AdminServer : ClusterServer
    {
        public const string ClusterName = "v1/cluster/admin";
        public const string ClusterRoute = "v1/cluster/admin/namedservice";

        readonly List<Group> _groups = new List<Group>();
        long _next_group_id = 1;

        public AdminServer(int port) : base(port, ClusterName, ClusterRoute) { }

        protected override object Invoke(string name, string input)
        {
            lock (_groups)
                switch (name)
                {
                    case "v1/cluster/admin/ListGroups":
                        return _groups.ToList();
                    case "v1/cluster/admin/CreateGroup":
                        var create = JsonConvert.DeserializeObject<CreateGroupQueryBack>(input);
                        var group = new Group { GroupId = _next_group_id++, GroupName = create?.Body?.GroupName };
                        _groups.Add(group);
                        return group;
                    case "v1/cluster/admin/DeleteGroup":
                        var delete = JsonConvert.DeserializeObject<DeleteGroupCommandBack>(input);
                        return _groups.RemoveAll(g => g.GroupId == delete?.Body?.GroupId) > 0;
                    default:
                        throw NoService(name);
                }
        }
    }
}
