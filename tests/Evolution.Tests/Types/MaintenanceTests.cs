/*
 * Checks the database maintenance result types: a fragmentation report that copies and summarises
 * its rows, usage and slow-query results that copy their rows and carry the request's correlation
 * id, and a grid that turns each orchestration message into one row. Each test clears its source
 * lists after building the result, so a result that kept the caller's list instead of a copy would
 * fail.
 */
using System;
using System.Collections.Generic;
using JalveTix.Maintenance;
using JalveTix.Maintenance.Database;
using Xunit;

namespace Evolution.Tests.Types
{
    public class MaintenanceTests
    {
        static FragmentationData Frag(long pages, float percent)
        {
            return new FragmentationData { PageCount = pages, AvgFragmentationInPercent = percent };
        }

        [Fact]
        public void FragmentationReport_summarises_its_rows_for_the_request()
        {
            // The request takes its correlation id from the monitoring message it wraps and gets
            // the defaults MaxRows 10 and MinPageCountThreshold 1000.
            var request = new FragmentationReportRequested(new StartDatabaseMonitoring { CorrelationId = "c-1" });
            var rows = new List<FragmentationData> { Frag(100, 20), Frag(300, 40), Frag(5000, 10) };

            var report = new FragmentationReport(request, rows);
            rows.Clear();

            Assert.Equal(("c-1", 10, 1000), (report.CorrelationId, request.MaxRows.Value, request.MinPageCountThreshold.Value));
            Assert.Equal(3, report.IndexFragmentations.Count);
            // The three rows fix the expected summary: a key indicator of 35, one index over 1000
            // pages (the 5000-page row) and 40 as the highest average.
            Assert.Equal(35f, report.FragmentationSummary.FragmentationKeyIndicator);
            Assert.Equal(1, report.FragmentationSummary.FragmentedIndexesOver1000Pages);
            Assert.Equal(40f, report.FragmentationSummary.MaxAvgFragmentationInPercent);
            Assert.Contains("FragmentationKeyIndicator: 35", string.Format("{0}", report.FragmentationSummary));
        }

        [Fact]
        public void FragmentationReport_of_no_rows_is_zero()
        {
            var request = new FragmentationReportRequested();

            // Both constructors, one given an empty row array and one given no rows, must give an
            // empty list and an all-zero summary and keep the request's correlation id.
            foreach (var report in new[] { new FragmentationReport(request, new FragmentationData[0]), new FragmentationReport(request) })
            {
                Assert.Equal(request.CorrelationId, report.CorrelationId);
                Assert.Empty(report.IndexFragmentations);
                Assert.Equal((0f, 0, 0f), (report.FragmentationSummary.FragmentationKeyIndicator, report.FragmentationSummary.FragmentedIndexesOver1000Pages, report.FragmentationSummary.MaxAvgFragmentationInPercent));
            }
        }

        [Fact]
        public void Usage_and_slow_query_results_copy_their_rows_and_correlation()
        {
            // These requests take the correlation id as their only constructor argument.
            var usageRequest = new IndexUsageRequested("c-2");
            var usage = new List<IndexUsage> { new IndexUsage { INDEXNAME = "IX_A", TotalReads = 5 } };
            var slowRequest = new TopSlowQueryRequested("c-3");
            var slow = new List<SlowQueries> { new SlowQueries { statement = "SELECT 1", execution_count = 4 } };

            var usageResults = new IndexUsageResults(usageRequest, usage);
            var leastUsed = new LeastUsedIndexUsageResults(usageRequest, usage);
            var slowResults = new TopSlowQueryResults(slowRequest, slow);
            usage.Clear();
            slow.Clear();

            Assert.Equal(("c-2", "IX_A"), (usageResults.CorrelationId, Assert.Single(usageResults.IndexUsages).INDEXNAME));
            Assert.Equal(("c-2", 1), (leastUsed.CorrelationId, leastUsed.IndexUsages.Count));
            // A slow-query request with no order given orders by worker time.
            Assert.Equal(("c-3", TopSlowQueryRequested.Order_By_Type.ORDER_BY_WORKER_TIME), (slowResults.CorrelationId, slowRequest.OrderBy));
            Assert.StartsWith("statement: SELECT 1", string.Format("{0}", Assert.Single(slowResults.SlowQueries)));
        }

        [Fact]
        public void GridResponse_keeps_one_text_row_per_message()
        {
            var analysis = new DatabasePerformanceAnalisysRequested("c-4");
            var update = new UpdateStatisticsResponse(analysis) { Text = "done" };

            // Messages of different types go in through the shared orchestration message
            // interface.
            var grid = new GridResponse(new Evolution.Orchestrations.IOrchestrationMessage[] { analysis, update });

            Assert.Equal(2, grid.Rows.Count);
            // The first row's Response is the analysis message's text, showing its correlation id
            // and default MaxRows.
            Assert.Equal(("c-4", "CorrelationId: c-4, MaxRows: 10"), (grid.Rows[0].CorrelationId, grid.Rows[0].Response));
            // The update response itself is kept as the row's Bin, and its correlation id comes
            // from the analysis it was built from.
            Assert.Same(update, grid.Rows[1].Bin);
            Assert.Equal("c-4", grid.Rows[1].CorrelationId);
        }
    }
}
