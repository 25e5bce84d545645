/*
 * Carries only the correlation id used to look up one upload's state.
 */
namespace JalveTix.Types.DNC.Contracts.V1
{
    public class UploadDNCActionStateRequest
    {
        public string CorrelationId { get; set; }
    }
}
