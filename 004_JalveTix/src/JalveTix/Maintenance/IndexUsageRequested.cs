/*
 * Command asking for index usage results. It is tied to a correlation id through the shared
 * analysis base and limited to ten rows unless changed. Verbose keeps the bool default of false.
 */
using System;
using JalveTix.Command;
using Evolution.Platform.Core;

namespace JalveTix.Maintenance
{
    public class IndexUsageRequested : AbstractPerformanceAnalisysRequested, ICommand<IndexUsageResults>
    {
        public int? MaxRows { get; set; }

        public bool Verbose { get; set; }

        public IndexUsageRequested()
        {
            MaxRows = 10;
        }

        public IndexUsageRequested(Guid correlationId) : base(correlationId)
        {
            MaxRows = 10;
        }

        public IndexUsageRequested(string correlationId) : base(correlationId)
        {
            MaxRows = 10;
        }
    }
}
