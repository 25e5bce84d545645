/*
 * Internal query messages that mirror the public per-agent and per-service queries but return raw
 * ACT_AgentPerformanceView rows. The copy constructors turn a public query into its internal form.
 * QueryAgentsPerformanceIsHealthy takes no parameters and yields a long.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalveTix.Query;
using JalveTix.Types.Data.MsSql;

namespace JalveTix.Types.Supervision
{
    public class QueryAgentsPerformanceIsHealthy : IQuery<long>
    {

    }

    /// <summary>
    /// Has the same six optional date and time parts as the public base. The copy constructors
    /// assign them field by field, so any new part must be added to both bases and to both
    /// constructors.
    /// </summary>
    public abstract class InternalQueryAgentsPerformanceDetailPerAgentBase : IQuery<IEnumerable<ACT_AgentPerformanceView>>
    {
        public long? Hour { get; set; }
        public long? Min { get; set; }

        public int? DayOfWeek { get; set; }
        public int? Day { get; set; }
        public int? Month { get; set; }
        public int? Year { get; set; }
    }

    public class InternalQueryAgentsPerformanceDetailPerAgent : InternalQueryAgentsPerformanceDetailPerAgentBase
    {
        public long? ServiceId { get; set; }
        public List<long> IncludedAgents { get; set; }
        
        public InternalQueryAgentsPerformanceDetailPerAgent()
        {
            IncludedAgents = new List<long>();
        }

        /// <summary>
        /// Copies the agent ids into a new list, so later changes to the query's list do not reach
        /// this one. The query and its list must be non-null, because Any() throws on a null list.
        /// </summary>
        public InternalQueryAgentsPerformanceDetailPerAgent(QueryAgentsPerformanceDetailPerAgent query)
        {
            IncludedAgents = new List<long>();
            if (query.IncludedAgents.Any())
            {
                IncludedAgents.AddRange(query.IncludedAgents);
            }

            this.ServiceId = query.ServiceId;
            Year = query.Year;
            Month = query.Month;
            Day = query.Day;
            DayOfWeek = query.DayOfWeek;
            Hour = query.Hour;
            Min = query.Min;
        }
    }

    public class InternalQueryAgentsPerformanceDetailPerService : InternalQueryAgentsPerformanceDetailPerAgentBase
    {
        public List<long> IncludedServices { get; set; }

        public InternalQueryAgentsPerformanceDetailPerService()
        {
            IncludedServices = new List<long>();
        }

        /// <summary>
        /// Copies the service ids in the same way. There is no ServiceId to carry over, since the
        /// public per-service query does not have one.
        /// </summary>
        public InternalQueryAgentsPerformanceDetailPerService(QueryAgentsPerformanceDetailPerService query)
        {
            IncludedServices = new List<long>();
            if (query.IncludedServices.Any())
            {
                IncludedServices.AddRange(query.IncludedServices);
            } 
            
            Year = query.Year;
            Month = query.Month;
            Day = query.Day;
            DayOfWeek = query.DayOfWeek;
            Hour = query.Hour;
            Min = query.Min;
        }
    }
}
