/*
 * Holds the status before a reset and a nullable status after it.
 */
namespace JalveTix.Customers
{
    public class ResetCampaignActivityResponse
    {
        public int OldStatus { get; set; }
        public int? NewStatus { get; set; }

        public ResetCampaignActivityResponse()
        {
        }
    }
}
