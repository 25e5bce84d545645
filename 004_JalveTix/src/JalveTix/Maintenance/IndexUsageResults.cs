/*
 * Carries a correlation id and a list of IndexUsage rows.
 */
using System.Collections.Generic;
using System.Linq;
using Evolution.Orchestrations;
using Evolution.Platform.Core;
using JalveTix.Maintenance.Database;

namespace JalveTix.Maintenance
{
    /// <summary>
    /// Get index usage info of the Database
    /// </summary>
    public class IndexUsageResults : IOrchestrationMessage
    {
        public string CorrelationId { get; set; }
        public List<IndexUsage> IndexUsages { get; set; }

        public IndexUsageResults()
        {

            this.IndexUsages = new List<IndexUsage>();
        }

        /// <summary>
        /// Runs the parameterless constructor first, then replaces its empty list with a copy of
        /// index_usage, so later changes to the caller's list don't show here; the correlation id
        /// comes from the request.
        /// </summary>
        public IndexUsageResults(IndexUsageRequested request, List<IndexUsage> index_usage):this()
        {
            this.IndexUsages = index_usage.ToList();
            CorrelationId = request.CorrelationId;
        }
    }
}
