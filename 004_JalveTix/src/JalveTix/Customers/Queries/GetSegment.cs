/*
 * Query for one segment by id. Without arguments, SegmentId starts at zero.
 */
using JalveTix.Query;

namespace JalveTix.Customers.Queries
{
    public class GetSegment : IQuery<SegmentDTO>
    {
        public long SegmentId { get; set; }

        public GetSegment()
        {
            SegmentId = 0;
        }

        public GetSegment(long segment_id)
        {
            SegmentId = segment_id;
        }
    }   
}
