/*
 * Query keyed by a user id through IHaveUserId, typed to return a single User.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.Security;
    using JalveTix.Types.Admin.DTO;

    public class GetUserQuery : IQuery<User>, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }
    }
}
