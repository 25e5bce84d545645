/*
 * Command with a single user id, reachable through IHaveUserId.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;

    public class EnableUserCommand :  ICommand, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }
    }
}
