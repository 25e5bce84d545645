namespace Evolution.Platform.References
{
    using System;

    /// <summary>
    /// Reference to a campaign by its id (see EntityReference).
    /// </summary>
    [Serializable]
    public class CampaignReference : EntityReference<CampaignReference>
    {
        public CampaignReference(string reference) : base(reference)
        {
        }

        public CampaignReference(long reference) : base(reference)
        {
        }
    }
}
