/*
 * Identifies one campaign activity by its string id, with no other fields.
 */
namespace JalveTix.Customers.V3 {
	public class GetCampaignActivity
	{
		public string				ActivityId 				{ get; set; }
	}
}
