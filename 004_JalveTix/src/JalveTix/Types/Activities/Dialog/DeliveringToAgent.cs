/*
 * Serializable domain event for a dialog contact being delivered to an agent, holding the agent,
 * service, login and session ids.
 */
using JalveTix.Types.Event;
using System;

namespace JalveTix.Types.Activities.Dialog
{
    [Serializable]
    public class DeliveringToAgent : DomainEventBase
    {
        public DeliveringToAgent()
        {

        }

        /// <summary>
        /// Sets every property except AgentSkillSet, which stays null until it is assigned. The
        /// event name and MakeHash of the contact id go to DomainEventBase.
        /// </summary>
        public DeliveringToAgent(string dialogContactId, DateTime startTimeUTC, string reason,
            long agentId, long serviceId, string login, long sessionId)
            : base("DeliveringToAgent", dialogContactId, MakeHash(dialogContactId))
        {
            Reason = reason;
            StartTimeUTC = startTimeUTC;
            AgentId = agentId;
            ServiceId = serviceId;
            Login = login;
            SessionId = sessionId;
        }

        public DateTime StartTimeUTC
        {
            get;
            set;
        }

        public string Reason
        {
            get;
            set;
        }

        public long AgentId
        {
            get;
            set;
        }

        public SkillSet AgentSkillSet
        {
            get;
            set;
        }

        public long ServiceId
        {
            get;
            set;
        }

        public string Login
        {
            get;
            set;
        }

        public long SessionId
        {
            get;
            set;
        }
    }
}
