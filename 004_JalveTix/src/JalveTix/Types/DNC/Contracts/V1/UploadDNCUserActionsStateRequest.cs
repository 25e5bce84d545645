/*
 * Carries a user id, used to ask for that user's upload states.
 */
namespace JalveTix.Types.DNC.Contracts.V1
{
    public class UploadDNCUserActionsStateRequest
    {
        public long UserId { get; set; }
    }
}
