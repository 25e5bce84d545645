/*
 * Declares presence and agent event payloads, each a DomainEventBase subclass that only carries
 * data through auto-properties. AgentStatusChanged repeats the PresenceStatusChanged fields and
 * adds agent, session and worktop identity. The connect and disconnect events add the service id
 * and name plus a free-form string Context. None of these classes validates its data, and only the
 * two service events set anything in a constructor.
 */
using JalveTix.Types.Event;
using System;
using System.Collections.Generic;

namespace JalveTix.Types.Presence
{
    public class PresenceStatusChanged : DomainEventBase
    {
        public string Status { get; set; }
        public string Reason { get; set; }
        public string Location { get; set; }
        public DateTime UtcTime { get; set; }
    }

    /// <summary>
    /// AgentState is a raw int and IsAvailable is a separate flag, so nothing here keeps the two
    /// consistent. Availability changes are also reported on their own by AgentAvailabilityChanged,
    /// which uses the E_AgentAvailability type instead.
    /// </summary>
    public class AgentStatusChanged : DomainEventBase
    {
        public string Status { get; set; }
        public string Reason { get; set; }
        public string Location { get; set; }
        public DateTime UtcTime { get; set; }
        public long AgentId { get; set; }
        public string Login { get; set; }
        public int AgentState { get; set; }
        public long SessionId { get; set; }
        public long WorktopId { get; set; }
        public string WorktopName { get; set; }
        public string Extension { get; set; }
        public bool IsAvailable { get; set; }
    }

    public class AgentAvailabilityChanged : DomainEventBase
    {
        public string Login { get; set; }
        public long AgentId { get; set; }
        public long SessionId { get; set; }
        public DateTime UtcTime { get; set; }
        public E_AgentAvailability Availability { get; set; }
    }

    public class AgentConnectedToService : DomainEventBase
    {
        public string Status { get; set; }
        public string Reason { get; set; }
        public string Location { get; set; }
        public DateTime UtcTime { get; set; }
        public long AgentId { get; set; }
        public string Login { get; set; }
        public long SessionId { get; set; }
        public long WorktopId { get; set; }
        public string WorktopName { get; set; }
        public string Extension { get; set; }
        public bool IsAvailable { get; set; }
        public long ServiceId { get; set; }
        public string ServiceName { get; set; }

        public Dictionary<string, string> Context { get; set; }
        /// <summary>
        /// Context is created empty so that publishers can add keys to it directly; a later setter
        /// call can still replace it with null.
        /// </summary>
        public AgentConnectedToService()
        {
            Context = new Dictionary<string, string>();
        }

    }

    public class AgentDisconnectedFromService : DomainEventBase
    {
        public string Status { get; set; }
        public string Reason { get; set; }
        public string Location { get; set; }
        public DateTime UtcTime { get; set; }
        public long AgentId { get; set; }
        public string Login { get; set; }
        public long SessionId { get; set; }
        public long WorktopId { get; set; }
        public string WorktopName { get; set; }
        public string Extension { get; set; }
        public bool IsAvailable { get; set; }
        public long ServiceId { get; set; }
        public string ServiceName { get; set; }

        public Dictionary<string, string> Context { get; set; }
        /// <summary>
        /// Creates the same empty Context as the connect event, so both service events carry the
        /// same payload shape.
        /// </summary>
        public AgentDisconnectedFromService()
        {
            Context = new Dictionary<string, string>();
        }

    }

}
