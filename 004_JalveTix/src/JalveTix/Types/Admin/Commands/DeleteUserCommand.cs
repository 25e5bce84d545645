/*
 * Command carrying a single user id, exposed through IHaveUserId.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;
    public class DeleteUserCommand : ICommand, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }

    }
}
