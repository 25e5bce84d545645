/*
 * Command with the same shape as AddUserSkillCommand: a user id through IHaveUserId, a skill id
 * and an int Value.
 */
namespace JalveTix.Types.Admin.Commands
{

    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;
    public class UpdateUserSkillCommand : ICommand, IHaveUserId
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
