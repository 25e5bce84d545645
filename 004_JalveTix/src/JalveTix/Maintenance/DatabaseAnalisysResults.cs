/*
 * Small maintenance messages: an empty index analysis request, a status text, a result bundling
 * four performance reports, and an incidence text.
 */
using System;

namespace JalveTix.Maintenance
{

	public class DatabaseIndexAnalisysRequest
	{
	}

	public class DatabaseStatusResult
	{
		public String Status { get; set; }
	}

	public class DatabasePerformanceAnalisysResult
	{
		public TopSlowQueryResults TopSlowQueryResults { get; set; }
		public MissingIndexesResponse MissingIndexesInfo { get; set; }
		public IndexUsageResults IndexUsageResults { get; set; }
		public LeastUsedIndexUsageResults LeastUsedIndexUsageResults { get; set; }
	}

	public class DatabasePerformanceIncidenceOpened
	{
		public String Text { get; set; }
	}
}
