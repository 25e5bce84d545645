/*
 * Request type that adds no members to the submitted segment fields it inherits.
 */
namespace JalveTix.Customers.Commands
{
    public class CreateSegmentRequest : SubmittedSegmentDTO
    {
    }
}
