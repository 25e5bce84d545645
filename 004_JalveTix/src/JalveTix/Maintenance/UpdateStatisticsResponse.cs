/*
 * Reply to a statistics update with a correlation id and text; the constructors never set Text,
 * and only the second copies an id.
 */
using Evolution.Orchestrations;
using Evolution.Platform.Core;

namespace JalveTix.Maintenance
{
	public class UpdateStatisticsResponse : IOrchestrationMessage
	{
		public string CorrelationId { get; set; }
		public string Text { get; set; }


		public UpdateStatisticsResponse()
		{
		}

		public UpdateStatisticsResponse(IHaveCorrelationId correlationId)
		{
			this.CorrelationId = correlationId.CorrelationId;
		}
	}
}
