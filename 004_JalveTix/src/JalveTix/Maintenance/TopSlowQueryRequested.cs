/*
 * Query for the slowest statements, and its results. The request chooses a sort key (worker time
 * by default), a row limit of ten and whether query plans are included. The results constructor
 * copies the given list and takes the request's correlation id, so a response can be matched to
 * the request that asked for it.
 */
using System.Collections.Generic;
using Evolution.Orchestrations;
using Evolution.Platform.Core;
using JalveTix.Query;
using JalveTix.Maintenance.Database;
using System.Linq;

namespace JalveTix.Maintenance
{
    public class TopSlowQueryRequested  : AbstractPerformanceAnalisysRequested, IOrchestrationInitialMessage, JalveTix.Query.IQuery<TopSlowQueryResults>
    {
        public enum Order_By_Type { ORDER_BY_READS, ORDER_BY_WRITES, ORDER_BY_WORKER_TIME, ORDER_BY_ELAPSED_TIME};
        public Order_By_Type OrderBy { get; set; }
        public int? MaxRows { get; set; }
        public bool IncludeQueryPlan { get; set; }

        public TopSlowQueryRequested()
        {
            OrderBy = Order_By_Type.ORDER_BY_WORKER_TIME;
            MaxRows = 10;
        }

        public TopSlowQueryRequested(string correlationId) : base(correlationId)
        {
            OrderBy = Order_By_Type.ORDER_BY_WORKER_TIME;
            MaxRows = 10;
        }
    }

    public class TopSlowQueryResults : IOrchestrationMessage, IHaveCorrelationId
    {
        public string CorrelationId { get; set; }
        public List<SlowQueries> SlowQueries { get; set; }

        public TopSlowQueryResults() {
            SlowQueries = new List<SlowQueries>();
        }
        public TopSlowQueryResults(TopSlowQueryRequested request, List<SlowQueries> slow_querys) : this() {
            // ToList makes a new list, so later changes to the caller's list do not reach the
            // results. A null list throws here.
            SlowQueries = slow_querys.ToList();
            CorrelationId = request.CorrelationId;
        }
    }
}
