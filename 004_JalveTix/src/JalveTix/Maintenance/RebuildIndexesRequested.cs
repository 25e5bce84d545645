/*
 * Command answered by RebuildIndexesResponse; its constructors only pass an optional Guid or
 * string correlation id to the base.
 */
using System;
using JalveTix.Command;

namespace JalveTix.Maintenance
{

	public class RebuildIndexesRequested : AbstractPerformanceAnalisysRequested, ICommand<RebuildIndexesResponse>
	{
		public RebuildIndexesRequested()
		{
		}

		public RebuildIndexesRequested(Guid correlationId): base(correlationId)
		{
		}

		public RebuildIndexesRequested(string correlationId)
			: base(correlationId)
		{

		}
	}
}
