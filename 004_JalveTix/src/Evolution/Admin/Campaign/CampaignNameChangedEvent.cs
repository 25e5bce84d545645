/*
 * Domain event recording a campaign rename. Every instance gets a fresh GUID string as its
 * Identifier. The command overload also copies the campaign id and new name from a
 * ChangeCampaignNameCommand.
 */
using System;
using JalveTix.Types.Event;

namespace Evolution.Admin.Campaign
{
    public class CampaignNameChangedEvent : IDomainEvent
    {
        public string Identifier { get; set; }
        public long CampaignId { get; set; }
        public string NewName { get; set; } 

        public CampaignNameChangedEvent()
        {
            this.Identifier = Guid.NewGuid().ToString();
        }
        public CampaignNameChangedEvent(ChangeCampaignNameCommand cmd)
            : this()
        {
            this.CampaignId = cmd.CampaignId;
            this.NewName = cmd.NewName;
        }
    }
}
