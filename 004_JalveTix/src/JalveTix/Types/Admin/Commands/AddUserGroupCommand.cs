/*
 * Command pairing a user id with a group id. The user id is also exposed through IHaveUserId.
 */
namespace JalveTix.Types.Admin.Commands
{

    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;
    
    public class AddUserGroupCommand : ICommand, IHaveUserId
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
