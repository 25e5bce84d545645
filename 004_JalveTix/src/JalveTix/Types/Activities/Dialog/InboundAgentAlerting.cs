/*
 * Serializable domain event for an inbound dialog contact alerting an agent. It holds agent,
 * session, service, campaign, call and contact details along with the agent's skill set.
 */
using JalveTix.Types.Event;
using System;

namespace JalveTix.Types.Activities.Dialog
{
    [Serializable]
    public class InboundAgentAlerting : DomainEventBase
    {
        /// <summary>
        /// Sets no property, so the plain long ids such as AgentId and CallId read as 0 until
        /// assigned, while CustomerId and SegmentId stay null.
        /// </summary>
        public InboundAgentAlerting()
        {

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

        public long TransactionId
        {
            get;
            set;
        }

        public string AgentLogin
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

        public long AgentSessionId
        {
            get;
            set;
        }

        public string Status
        {
            get;
            set;
        }

        public long CampaignId { get; set; }

        public long? CustomerId { get; set; }

        public long CallId { get; set; }

        public long ContactId { get; set; }

        public string SkillAtribute { get; set; }
        
        public long? SegmentId { get; set; }
    }
}
