/*
 * Reply to an index rebuild that holds only a correlation id.
 */
using Evolution.Platform.Core;

namespace JalveTix.Maintenance
{
	public class RebuildIndexesResponse : IHaveCorrelationId
    {
        public string CorrelationId { get; set; }

        public RebuildIndexesResponse():base()
        {
            // Empty string rather than null when no source is given.
            this.CorrelationId = "";
        }

        public RebuildIndexesResponse(IHaveCorrelationId correlationId)
        {
            this.CorrelationId = correlationId.CorrelationId;
        }

    }
}
