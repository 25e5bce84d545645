/*
 * Query for a segment's counters, identified only by SegmentId.
 */
using JalveTix.Query;

namespace JalveTix.Customers.Queries
{
	public class GetSegmentCounters : IQuery<SegmentCountersDTO>
    {
        public long SegmentId { get; set; }
    }
}
