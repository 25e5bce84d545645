/*
 * Command naming a user and a service. Only the user id is exposed through an interface,
 * IHaveUserId.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    using JalveTix.Query;
    using JalveTix.Types.Admin.Security;

    public class RemoveUserServiceAssignmentCommand : ICommand, IHaveUserId
    {
        public long ServiceId
        {
            get;
            set;
        }

        public long UserId
        {
            get;
            set;
        }

    }
}
