/*
 * Command holding one user id and implementing IHaveUserId.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;
    public class DisableUserCommand : ICommand, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }

    }
}
