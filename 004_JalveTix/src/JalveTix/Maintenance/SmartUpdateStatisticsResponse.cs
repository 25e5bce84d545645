/*
 * Statistics update reply that also lists the updated objects. Both constructors start that list
 * empty, and the second takes the correlation id through the base.
 */
using System.Collections.Generic;
using Evolution.Platform.Core;

namespace JalveTix.Maintenance
{
	public class SmartUpdateStatisticsResponse : UpdateStatisticsResponse
	{
		public List<string> ObjectsWithUpdatedStatistics { get; set; }

		public SmartUpdateStatisticsResponse()
		{
			this.ObjectsWithUpdatedStatistics = new List<string>();
		}

		public SmartUpdateStatisticsResponse(IHaveCorrelationId correlationId):base(correlationId)
		{
			this.ObjectsWithUpdatedStatistics = new List<string>();
		}

	}
}
