/*
 * Command pairing a user id, exposed through IHaveUserId, with a group id.
 */
namespace JalveTix.Types.Admin.Commands
{

    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;

    public class RemoveUserGroupCommand : ICommand, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }

        public long GroupId
        {
            get;
            set;
        }
    }
}
