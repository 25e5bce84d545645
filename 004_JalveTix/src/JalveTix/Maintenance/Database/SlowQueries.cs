/*
 * Holds the figures for one statement: execution count, total and last logical reads and writes,
 * worker and elapsed time, last execution time and plan text.
 */
namespace JalveTix.Maintenance.Database
{
    public class SlowQueries
    {
        public string statement { get; set; }
        public long execution_count { get; set; }
        public long total_logical_reads { get; set; }
        public long last_logical_reads { get; set; }
        public long total_logical_writes { get; set; }
        public long last_logical_writes { get; set; }
        public long total_worker_time { get; set; }
        public long last_worker_time { get; set; }
        public long total_elapsed_time_in_ms { get; set; }
        public long last_elapsed_time_in_ms { get; set; }
        public System.DateTime last_execution_time { get; set; }
        public string query_plan { get; set; }

        /// <summary>
        /// Lays out a multi-line report pairing each last value with its total; for example, a last
        /// of 120 and a total of 4800 print as 120 / 4800. query_plan is left out.
        /// </summary>
        public override string ToString()
        {
            return string.Format(@"statement: {0}
         last_execution_time: {1}
             execution_count: {2}
last_elapsed_time_in_S/total: {3} / {4}
           worker_time/total: {5} / {6}
    last_logical_reads/total: {7} / {8}
   last_logical_writes/total: {9} / {10}
", statement, last_execution_time, execution_count, last_elapsed_time_in_ms, total_elapsed_time_in_ms, last_worker_time, total_worker_time, last_logical_reads, total_logical_reads, last_logical_writes, total_logical_writes);
        }
    }
}
