/*
 * Query keyed by a user id through IHaveUserId, typed to return a list of UserServiceAvailable
 * entries.
 */
namespace JalveTix.Types.Admin.Commands
{

    using System.Collections.Generic;
    using JalveTix.Query;
    using JalveTix.Types.Admin.Security;
    using JalveTix.Types.Admin.DTO;

    public class GetAvailableServicesQuery : IQuery<List<UserServiceAvailable>>, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }
    }
}
