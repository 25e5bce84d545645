/*
 * Resolution code request by agent and service id; the copy constructor fills base fields through
 * the base, then sets both ids.
 */
using System;

namespace JalveTix.WS.Transactions.V1
{
    [Serializable]
    public class ApplyResolutionCodeByAgentId_V1 : ResolutionCodeBase
    {
        public Int64 AgentId { get; set; }

        public Int64 ServiceId { get; set; }


        public ApplyResolutionCodeByAgentId_V1() { }
        public ApplyResolutionCodeByAgentId_V1(ApplyResolutionCodeByAgentId_V1 obj) : base(obj) { this.AgentId = obj.AgentId; this.ServiceId = obj.ServiceId; }
    }
}
