/*
 * Query keyed by a user id through IHaveUserId. Unlike GetServicesAssignmentOfUserQuery, it yields
 * only a flat List<UserServiceAssignment>.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using System.Collections.Generic;
    using JalveTix.Types.Admin.Security;
    using JalveTix.Types.Admin.DTO;

    public class GetServicesAssignmentByUserQuery : IQuery<List<UserServiceAssignment>>, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }
    }
}
