/*
 * Describes a stored data filter: an id plus an optional time range, campaign and user.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class DataFilter
    {
        public string FilterId { get; set; }
        public DateTime? After { get; set; }
        public DateTime? Before { get; set; }
        public uint? CampaignId { get; set; }
        public uint? UserId { get; set; }

        public DataFilter() { }

        /// <summary>
        /// Copies all four optional fields from the update and takes the id from the caller. A null
        /// value fails at the first read of value.After.
        /// </summary>
        public DataFilter(string queryId, DataFilterUpdate value)
        {
            FilterId = queryId;
            After = value.After;
            Before = value.Before;
            CampaignId = value.CampaignId;
            UserId = value.UserId;
        }
    }
}
