// Stands in for the activities cluster's time-span query (not in this repository): the
// named-service endpoint "v1/cluster/activities/nsi" (NamesOf_Services.ActivitiesStore_Cluster;
// see ClusterServer) that 001 GetTimeSpanServices posts to. The stand-in records no agent
// sessions, so every accumulated time span it answers is zero. One name, two request shapes, told
// apart by SessionId; the answer has the shape of AgentSessionStateTimeslotDTO (ids and seconds
// per state):
//   v1/dashboards/GetAgentSessionAccumulatedTimeSpan {SessionId}               -> {SessionId, seconds 0}
//   v1/dashboards/GetAgentSessionAccumulatedTimeSpan {AgentId, ServiceId, Date} -> {AgentId, ServiceId,
//                                                                                  Year, Month, Day, seconds 0}
using Evolution.Presence;
using Evolution.Presence.Query;
using Newtonsoft.Json.Linq;
using Names = Evolution.Platform.Services.NamesOf_Services.ActivitiesStore_Cluster;

namespace Stubs.Servers
{
    public class ActivitiesServer : ClusterServer
    {
        public const string ClusterName = Names.Cluster_Name;
        public const string ClusterRoute = Names.Cluster_Route;

        public ActivitiesServer(int port) : base(port, ClusterName, ClusterRoute) { }

        protected override object Invoke(string name, string input)
        {
            if (name != Names.GetAgentSessionAccumulatedTimeSpan_Name)
                throw NoService(name);
            var query = JObject.Parse(input);
            if (query["SessionId"] != null)
                return new AgentSessionStateTimeslotDTO { SessionId = query.ToObject<AgentSessionAccumulatedTimeSpanQuery>().SessionId };
            var daily = query.ToObject<DailyAgentSessionAccumulatedTimeSpanQuery>();
            return new AgentSessionStateTimeslotDTO
            {
                AgentId = daily.AgentId, ServiceId = daily.ServiceId,
                Year = daily.Date.Year, Month = daily.Date.Month, Day = daily.Date.Day,
            };
        }
    }
}
