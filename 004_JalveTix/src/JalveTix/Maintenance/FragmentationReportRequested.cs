/*
 * Holds the command for an index fragmentation report and the report it yields. Both request
 * constructors default to 10 rows and a 1000-page threshold. The report copies the request's
 * correlation id, and either starts empty or takes a list of fragments plus their summary.
 */
using System.Collections.Generic;
using System.Linq;
using JalveTix.Command;
using JalveTix.Maintenance.Database;
using Evolution.Platform.Core;

namespace JalveTix.Maintenance
{
	public class FragmentationReportRequested : AbstractPerformanceAnalisysRequested, ICommand<FragmentationReport>
	{

		public int? MaxRows { get; set; }
		public int? MinPageCountThreshold { get; set; }

		public FragmentationReportRequested()
		{
			this.MaxRows = 10;
			this.MinPageCountThreshold = 1000;
		}

		/// <summary>
		/// Takes the correlation id from any IHaveCorrelationId and hands it to the base.
		/// </summary>
		public FragmentationReportRequested(IHaveCorrelationId correlationId): base(correlationId.CorrelationId)
		{
			this.MaxRows = 10;
			this.MinPageCountThreshold = 1000;
		}
	}

	public class FragmentationReport
	{
		public string CorrelationId { get; set; }
		public FragmentationSummary FragmentationSummary { get; set; }
		public List<FragmentationData> IndexFragmentations { get; set; }

		/// <summary>
		/// Leaves the list and summary null, while the request-only overload starts them empty.
		/// </summary>
		public FragmentationReport()
		{
		}

		public FragmentationReport(FragmentationReportRequested req)
		{
			this.CorrelationId = req.CorrelationId;
			this.IndexFragmentations = new List<FragmentationData>();
			this.FragmentationSummary = new FragmentationSummary();
		}

		/// <summary>
		/// Copies the fragments and summarises them; an empty sequence gives a zeroed summary.
		/// </summary>
		public FragmentationReport(FragmentationReportRequested req, IEnumerable<FragmentationData> fragments)
		{
			this.CorrelationId = req.CorrelationId;
			this.IndexFragmentations = fragments.ToList();
			this.FragmentationSummary = new FragmentationSummary(fragments);
		}
	}

}
