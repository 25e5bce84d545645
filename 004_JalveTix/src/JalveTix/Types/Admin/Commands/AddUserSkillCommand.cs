/*
 * Command naming a user, a skill and an int Value for that pair. The user id is also reachable
 * through IHaveUserId.
 */
namespace JalveTix.Types.Admin.Commands
{

    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;

    public class AddUserSkillCommand : ICommand, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }

        public long SkillId
        {
            get;
            set;
        }

        public int Value
        {
            get;
            set;
        }
    }
}
