/*
 * Holds the four optional filter fields, without an id, that a DataFilter copies.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class DataFilterUpdate
    {
        public DateTime? After { get; set; }
        public DateTime? Before { get; set; }
        public uint? CampaignId { get; set; }
        public uint? UserId { get; set; }
    }
}
