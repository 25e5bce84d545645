/*
 * Pairs an activity id with close details: an optional numeric reason code and a reason text.
 */
namespace JalveTix.Customers.V3 {
	public class CloseCampaignActivity
	{
		public string				ActivityId 				{ get; set; }
		public CampaignActivityClose  CampaignActivityClose { get; set; }		
	}

	public class CampaignActivityClose
	{
		public int?					ReasonCode				{ get; set; }
		public string				Reason					{ get; set; }     
	}
}
