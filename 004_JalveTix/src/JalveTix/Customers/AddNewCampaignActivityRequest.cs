/*
 * Request form of AddNewCampaignActivityBase; both constructors hand the campaign id or its reader
 * straight to the base, which applies its defaults.
 */
namespace JalveTix.Customers
{
	using System;

	public class AddNewCampaignActivityRequest 
		:
		AddNewCampaignActivityBase
	{
		public AddNewCampaignActivityRequest ( Int64 campaign_id ) 
			:
			base( campaign_id )
		{
		}

		public AddNewCampaignActivityRequest( IHaveCampaignId campaign_id_reader )
			: 
			base ( campaign_id_reader )
		{
		}

	}
}
