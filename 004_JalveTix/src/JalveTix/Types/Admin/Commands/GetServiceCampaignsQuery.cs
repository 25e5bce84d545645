/*
 * Query for a service id that also records the requesting user's id through IHaveRequesterUserId.
 * Its result type is a list of CampaignL.
 */
namespace JalveTix.Types.Admin.Commands
{
    using System.Collections.Generic;
    using JalveTix.Command;
    using JalveTix.Customers;
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;

    public class GetServiceCampaignsQuery : IQuery<List<CampaignL>>, IHaveRequesterUserId
    {
        public long ServiceId
        {
            get;
            set;
        }

        public long RequesterUserId
        {
            get;
            set;
        }
    }
}
