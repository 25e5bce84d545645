/*
 * Same shape as IndexUsageResults under its own type.
 */
using System.Collections.Generic;
using System.Linq;
using JalveTix.Maintenance.Database;

namespace JalveTix.Maintenance
{
    /// <summary>
    /// Easy way to find unused indices.
    /// </summary>
    public class LeastUsedIndexUsageResults : IndexUsageResults
    {
        /// <summary>
        /// The base constructor has already created an empty list, so the list is assigned again
        /// here; the overload then copies index_usage.
        /// </summary>
        public LeastUsedIndexUsageResults()
        {
            this.IndexUsages = new List<IndexUsage>();
        }

        public LeastUsedIndexUsageResults(IndexUsageRequested request, List<IndexUsage> index_usage):this()
        {
            this.IndexUsages = index_usage.ToList();
            CorrelationId = request.CorrelationId;
        }

    }
}
