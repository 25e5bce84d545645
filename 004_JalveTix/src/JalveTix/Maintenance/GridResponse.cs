/*
 * Turns a sequence of orchestration messages into TextResponse rows, one per message in the same
 * order; the parameterless form starts with no rows.
 */
using System.Collections.Generic;
using System.Linq;
using Evolution.Orchestrations;

namespace JalveTix.Maintenance
{
    public class GridResponse
    {
        public List<TextResponse> Rows { get; set; }

        public GridResponse()
        {
            this.Rows = new List<TextResponse>();
        }

        public GridResponse(IEnumerable<IOrchestrationMessage> collection)
        {
            this.Rows = collection.Select(it=>new TextResponse(it)).ToList();
        }
    }

}
