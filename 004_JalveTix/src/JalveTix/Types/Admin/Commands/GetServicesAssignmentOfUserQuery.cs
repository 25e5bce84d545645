/*
 * Query keyed by a user id. It returns a ServiceAssignmentsSet with separate user and group
 * assignment lists.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.Security;
    using JalveTix.Types.Admin.DTO;

    public class GetServicesAssignmentOfUserQuery : IQuery<ServiceAssignmentsSet>, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }
    }
}
