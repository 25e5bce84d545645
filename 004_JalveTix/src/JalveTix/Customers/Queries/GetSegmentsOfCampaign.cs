/*
 * Query returning a list of segment DTOs for one campaign id, which starts at zero when no
 * argument is given.
 */
using System.Collections.Generic;

using JalveTix.Query;

namespace JalveTix.Customers.Queries
{
    public class GetSegmentsOfCampaign : IQuery<List<SegmentDTO>>
    {
        public long CampaignId { get; set; }

        public GetSegmentsOfCampaign()
        {
            CampaignId = 0;
        }

        public GetSegmentsOfCampaign(long campaign_id)
        {
            CampaignId = campaign_id;
        }
    }
}
