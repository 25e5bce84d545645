/*
 * Command holding a user id, exposed through IHaveUserId, and a service id. Both default to 0.
 */
namespace JalveTix.Types.Admin.Commands
{

    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;

    public class AddUserPartCommand : ICommand, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }

        public long serviceId
        {
            get;
            set;
        }

    }
}
