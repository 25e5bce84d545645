/*
 * Resolution code request by agent session id, where the base sets TransactionOrigin to 7 in the
 * parameterless case.
 */
using System;

namespace JalveTix.WS.Transactions.V1
{
    [Serializable]
    public class ApplyResolutionCodeByAgentSession_V1 : ResolutionCodeBase
    {
        /// <summary>
        /// Evolution Agent Session Id
        /// </summary>
        public Int64 AgentSessionId { get; set; }


        public ApplyResolutionCodeByAgentSession_V1() { }
        /// <summary>
        /// Copies only the base fields, leaving AgentSessionId at 0.
        /// </summary>
        public ApplyResolutionCodeByAgentSession_V1(ResolutionCodeBase obj) : base(obj) { }
        /// <summary>
        /// Also copies AgentSessionId after the base fields.
        /// </summary>
        public ApplyResolutionCodeByAgentSession_V1(ApplyResolutionCodeByAgentSession_V1 obj) : base(obj) { this.AgentSessionId = obj.AgentSessionId; }
    }
}
