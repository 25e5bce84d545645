/*
 * Three update statistics commands, all answered by UpdateStatisticsResponse: one for everything,
 * one naming a single object and one naming a list. Each offers constructors with no id, a Guid or
 * a string, which are passed to the base.
 */
using System;
using JalveTix.Command;

namespace JalveTix.Maintenance
{
	public class UpdateStatisticsRequested : AbstractPerformanceAnalisysRequested, ICommand<UpdateStatisticsResponse>
	{
		public UpdateStatisticsRequested()
		{
		}

		public UpdateStatisticsRequested(Guid correlationId): base(correlationId)
		{
		}
		public UpdateStatisticsRequested(string correlationId)
			: base(correlationId)
		{

		}

	}

	public class UpdateStatisticsForSingleObjectRequested : AbstractPerformanceAnalisysRequested, ICommand<UpdateStatisticsResponse>
	{

		/// <summary>
		/// Set to an empty string by every constructor, so it is not null right after construction.
		/// </summary>
		public string ObjectToUpdateStatistics { get; set; }
		public UpdateStatisticsForSingleObjectRequested()
		{
			this.ObjectToUpdateStatistics = "";
		}

		public UpdateStatisticsForSingleObjectRequested(Guid correlationId): base(correlationId)
		{
			this.ObjectToUpdateStatistics = "";
		}

		public UpdateStatisticsForSingleObjectRequested(string correlationId)
			: base(correlationId)
		{
			this.ObjectToUpdateStatistics = "";
		}
	}

	public class UpdateStatisticsForManyObjectsRequested : AbstractPerformanceAnalisysRequested, ICommand<UpdateStatisticsResponse>
	{
		/// <summary>
		/// Each constructor starts it as an empty list, so callers can add names without a null
		/// check.
		/// </summary>
		public System.Collections.Generic.List<string> ObjectsToUpdateStatistics { get; set; }

		public UpdateStatisticsForManyObjectsRequested()
		{
			this.ObjectsToUpdateStatistics = new System.Collections.Generic.List<string>();
		}

		public UpdateStatisticsForManyObjectsRequested(Guid correlationId): base(correlationId)
		{
			this.ObjectsToUpdateStatistics = new System.Collections.Generic.List<string>();
		}
		public UpdateStatisticsForManyObjectsRequested(string correlationId)
			: base(correlationId)
		{
			this.ObjectsToUpdateStatistics = new System.Collections.Generic.List<string>();
		}
	}
}
