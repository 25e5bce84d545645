/*
 * Request carrying a single segment id and nothing else.
 */
namespace JalveTix.Customers.Commands
{
	public class SegmentDeleteRequest
	{
		public long	SegmentId { get; set; }

	}
}
