/*
 * Command pairing a user id, reachable through IHaveUserId, with a skill id.
 */
namespace JalveTix.Types.Admin.Commands
{

    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;
    
    public class RemoveUserSkillCommand : ICommand, IHaveUserId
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
    }
}
