/*
 * Warning record with name, reason and details; the constructor sets only the correlation id.
 */
using System;

namespace JalveTix.Maintenance
{

	public class WarningRaised
	{
		public String CorrelationId { get; set; }
		public String Name { get; set; }
		public String Reason { get; set; }
		public String Details { get; set; }

		public WarningRaised() { }

		public WarningRaised(String correlationId)
		{
			this.CorrelationId = correlationId;
		}
	}
}
