/*
 * Query for missing index suggestions, and the response that answers it. The request implements
 * IOrchestrationInitialMessage, takes its correlation id from the shared base and defaults to ten
 * rows. The response starts with an empty list and leaves its correlation id null until it is
 * filled in.
 */
using System;
using System.Collections.Generic;

using Evolution.Orchestrations;
using Evolution.Platform.Core;
using JalveTix.Query;

namespace JalveTix.Maintenance
{
    public class MissingIndexesRequested : AbstractPerformanceAnalisysRequested, IOrchestrationInitialMessage, IQuery<MissingIndexesResponse>
    {
        public int? MaxRows { get; set; }

        public MissingIndexesRequested() {
            MaxRows = 10;
        }

        public MissingIndexesRequested(Guid correlationId) : base(correlationId) {
            MaxRows = 10;
        }

        public MissingIndexesRequested(string correlationId): base(correlationId){
            MaxRows = 10;
        }
    }

    public class MissingIndexesResponse: IOrchestrationMessage, IHaveCorrelationId
    {
        public string CorrelationId { get; set; }
        public List<object> MissingIndexes { get; set; }
        public MissingIndexesResponse()
        {
            MissingIndexes = new List<object>();
        }
    }
}
