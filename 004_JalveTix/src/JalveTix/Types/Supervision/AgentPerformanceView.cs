/*
 * Declares the query messages and result shapes for agent statistics. QueryAgentsPerformanceDetail
 * yields full AgentPerformance items and takes an optional service and agent. The two subclasses
 * of the shared base yield AgentPerformanceCounters, filtered by an agent list or a service list
 * plus the base's optional date and time parts. QueryAgentsPerformancePerService yields
 * ServiceAgentStatistics, which pairs per-status counts and maxima with aggregated durations. The
 * constructors start every list empty rather than null.
 */
using System;
using System.Collections.Generic;
using JalveTix.Query;
using JalveTix.Types.Data.MsSql;

namespace JalveTix.Types.Supervision
{
    public class QueryAgentsPerformanceDetail : IQuery<IEnumerable<AgentPerformance>>
    {
        public long? ServiceId { get; set; }
        public long? AgentId { get; set; }
    }

    /// <summary>
    /// Conclusió per agent.
    /// </summary>
    public class QueryAgentsPerformanceDetailPerAgent : QueryAgentsPerformanceDetailPerAgentBase
    {
        public long? ServiceId { get; set; }
        /// <summary>
        /// The list starts empty and must stay non-null, because the internal query's copy
        /// constructor calls Any() on it.
        /// </summary>
        public List<long> IncludedAgents { get; set; }

        public QueryAgentsPerformanceDetailPerAgent()
        {
            IncludedAgents = new List<long>();
        }
    }

    /// <summary>
    /// Conclusió per servei.
    /// </summary>
    public class QueryAgentsPerformanceDetailPerService : QueryAgentsPerformanceDetailPerAgentBase
    {
        /// <summary>
        /// The list starts empty and must stay non-null, because the internal per-service copy
        /// constructor calls Any() on it.
        /// </summary>
        public List<long> IncludedServices { get; set; }

        public QueryAgentsPerformanceDetailPerService()
        {
            IncludedServices = new List<long>();
        }
    }

    /// <summary>
    /// Query per a retornar informació d'estadístiques dels agents.
    /// </summary>
    public abstract class QueryAgentsPerformanceDetailPerAgentBase : IQuery<IEnumerable<AgentPerformanceCounters>>
    {
        /// <summary>
        /// Each of the six date and time parts is optional, and the internal query constructors
        /// copy all six one by one.
        /// </summary>
        public long? Hour { get; set; }
        public long? Min { get; set; }

        public int? DayOfWeek { get; set; }
        public int? Day { get; set; }
        public int? Month { get; set; }
        public int? Year { get; set; }
    }

    #region Files d'espera.
    public class QueryAgentsPerformancePerService : IQuery<IEnumerable<ServiceAgentStatistics>>
    {
        public List<long> IncludedServices { get; set; }

        /// <summary>
        /// Filtres d'informació
        /// </summary>
        public string Filters { get; set; }

        public long? StartRow { get; set; }

        public QueryAgentsPerformancePerService()
        {
            IncludedServices = new List<long>();
        }
    }

    public class ServiceAgentStatistics
    {
        public long ServiceId { get; set; }

        public string ServiceName { get; set; }

        /// <summary>
        /// Comptadors de cada estat dels agents del servei.
        /// El màxim és quant temps passa un agent en un estat.
        /// </summary>
        public StatusCounters StatusCounters { get; set; }

        /// <summary>
        /// Valors agregats d'informació estadística dels agents del servei.
        /// </summary>
        public StatusDurationMetrics AggregatedStatusDurationMetrics { get; set; }

        public ServiceAgentStatistics()
        {
            // Both nested objects are created here, so consumers can set counts and spans without
            // null checks.
            this.StatusCounters = new StatusCounters();
            AggregatedStatusDurationMetrics = new StatusDurationMetrics();
        }
    }

    public class StatusCounters
    {
        /// <summary>
        /// Each tracked status has a count paired with a maximum TimeSpan. The not-ready login and
        /// break statuses are kept separate here, the same way NotReadyTime keeps them.
        /// </summary>
        public long Idle_waitingCount { get; set; }

        public TimeSpan Idle_waitingMaxTime { get; set; }

        public long Busy_previewCount { get; set; }

        public TimeSpan Busy_previewMaxTime { get; set; }

        public long Busy_incallCount { get; set; }

        public TimeSpan Busy_incallMaxTime { get; set; }

        public long Busy_aftercallCount { get; set; }

        public TimeSpan Busy_aftercallMaxTime { get; set; }

        public long Busy_onholdCount { get; set; }

        public TimeSpan Busy_onholdMaxTime { get; set; }

        public long NotReady_LoginCount { get; set; }

        public TimeSpan NotReady_LoginMaxTime { get; set; }

        public long NotReady_BreakCount { get; set; }

        public TimeSpan NotReady_BreakMaxTime { get; set; }
    }
    #endregion
}
