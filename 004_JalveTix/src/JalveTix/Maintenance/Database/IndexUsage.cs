/*
 * Holds one row of index usage figures. A summary part comes first: object name, row count, index
 * name, total reads and updates. It is followed by snake_case columns for seek, scan, lookup and
 * update counts and times, split into user and system activity, then index settings and partition
 * data. IndexUsageResults and LeastUsedIndexUsageResults carry lists of these rows. TotalReads and
 * UserUpdates sit apart from the per-kind counters, and nothing here derives one from the others.
 */
using System;

namespace JalveTix.Maintenance.Database
{
	public class IndexUsage
	{
		public String ObjectName { get; set; }
		public long TableRows { get; set; }
		public String INDEXNAME { get; set; }
		public long TotalReads { get; set; }
		public long UserUpdates { get; set; }
        public long database_id { get; set; }
        public long object_id { get; set; }
        public long index_id { get; set; }
        public long user_seeks { get; set; }
        public long user_scans { get; set; }
        public long user_lookups { get; set; }
        public long user_updates { get; set; }
        /// <summary>
        /// The last-activity columns are typed object, so any value, null included, fits; only
        /// last_system_scan is a DateTime and cannot be null.
        /// </summary>
        public object last_user_seek { get; set; }
        public object last_user_scan { get; set; }
        public object last_user_lookup { get; set; }
        public object last_user_update { get; set; }
        public long system_seeks { get; set; }
        public long system_scans { get; set; }
        public long system_lookups { get; set; }
        public long system_updates { get; set; }
        public object last_system_seek { get; set; }
        public DateTime last_system_scan { get; set; }
        public object last_system_lookup { get; set; }
        public object last_system_update { get; set; }
        public String name { get; set; }
        public long type { get; set; }
        public String type_desc { get; set; }
        public bool is_unique { get; set; }
        public long data_space_id { get; set; }
        public bool ignore_dup_key { get; set; }
        public bool is_primary_key { get; set; }
        public bool is_unique_constraint { get; set; }
        public long fill_factor { get; set; }
        public bool is_padded { get; set; }
        public bool is_disabled { get; set; }
        public bool is_hypothetical { get; set; }
        public bool allow_row_locks { get; set; }
        public bool allow_page_locks { get; set; }
        public bool has_filter { get; set; }
        /// <summary>
        /// Typed object, like the activity times, so it also accepts null.
        /// </summary>
        public object filter_definition { get; set; }
        public long partition_id { get; set; }
        public long partition_number { get; set; }
        public long hobt_id { get; set; }
        public long rows { get; set; }
        public long filestream_filegroup_id { get; set; }
        /// <summary>
        /// Numeric compression code, with its text form kept in data_compression_desc.
        /// </summary>
        public long data_compression { get; set; }
        public String data_compression_desc { get; set; }

	}
}
