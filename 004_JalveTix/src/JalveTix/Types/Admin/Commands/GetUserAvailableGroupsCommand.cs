/*
 * Command, not a query, carrying a user id through IHaveUserId. Its type declares no result.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;
    public class GetUserAvailableGroupsCommand : ICommand, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }
    }
}
