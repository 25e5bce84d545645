/*
 * Command carrying one user id through IHaveUserId, with no declared result type.
 */
namespace JalveTix.Types.Admin.Commands
{

    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;

    public class GetUserGroupsCommand : ICommand, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }
    }
}
