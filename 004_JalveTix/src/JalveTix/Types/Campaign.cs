/*
 * Campaign and final types keyed by Identifier with a long value. A final holds a code and a
 * description. CampaignUpdate has an optional state and name, and Campaign adds an id.
 */
using JalveTix.Types;

namespace JalveTix.Types
{
	/// <summary>
	/// Typed id classes that add no members to Identifier.
	/// </summary>
	public class CampaignId : Identifier<Campaign, long> {}

	public class FinalId : Identifier<Final, long> {}

	public class Final
	{
		public Identifier<Final, long> Id { get; set; }
		public String10 Code { get; set; }
		public String10 Description { get; set; }
	}

	public class Finales : System.Collections.Generic.List<Final>
	{
		public Finales() : base()
		{
		}
	}

	public class CampaignUpdate
	{
		public CampaignState? State			{ get; set; }				// optional
		public String50 Name				{ get; set; }				// optional
	}
	
	public class Campaign : CampaignUpdate
	{
		/// <summary>
		/// Campaign has no parameterless constructor, so an id must be supplied to create one.
		/// </summary>
		public Campaign(Identifier<Campaign, long> id) {
			Id = id;
		}
		
		public Identifier<Campaign, long> Id	{ get; set; }
	}
}
