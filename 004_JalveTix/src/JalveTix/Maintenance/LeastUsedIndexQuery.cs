/*
 * Command answered by LeastUsedIndexUsageResults, with a correlation id and a row cap that
 * defaults to 10 but may be set to null.
 */
using Evolution.Orchestrations;
using Evolution.Platform.Core;
using JalveTix.Command;

namespace JalveTix.Maintenance
{
    public class LeastUsedIndexQuery : IOrchestrationMessage, ICommand<LeastUsedIndexUsageResults>
    {
        public string CorrelationId {get;set;}
        public int? MaxRows { get; set; }

        public LeastUsedIndexQuery()
        {
            this.MaxRows = 10;
        }
    }
}
