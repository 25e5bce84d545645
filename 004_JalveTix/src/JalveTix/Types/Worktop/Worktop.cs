/*
 * A plain property bag describing a worktop: network address, phones, class and type ids, default
 * agent, active agent session and break, status, a state timestamp, and recording settings. It has
 * no behaviour of its own.
 */
using System;
using JalveTix.Types.Utils;

namespace JalveTix.Types.Worktop
{
    public class Worktop
    {
        public Int64 Id { get; set; }
        public string NetworkAddress { get; set; }
        public string Phone { get; set; }
        public string AuxPhone { get; set; }
        public string Name { get; set; }
        public Int64 WorktopClassId { get; set; }
        public Int64 DefaultAgentId { get; set; }
        public Int64 ActiveAgentSessionId { get; set; }
        public Int64 Status { get; set; }
        public Int64 WorktopTypeId { get; set; }
        public bool RecordingEnabled { get; set; }
        public Int64 RecorderId { get; set; }
        public DateTime StateTimeStamp { get; set; }
        public Int64 AgentActiveBreakId { get; set; }
    }
}
