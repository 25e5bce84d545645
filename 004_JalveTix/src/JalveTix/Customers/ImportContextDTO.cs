/*
 * Campaign import settings: the campaign, a contact limit and an optional validity range.
 */
namespace JalveTix.Customers
{
    using System;

    public class ImportContextDTO
    {
        public Int64 CampaignId { get; set; }
        public int MaxContacts { get; set; }
        public DateTime? ValidFromDateTime { get; set; }
        public DateTime? ValidUntilDateTime { get; set; }
    }
}
