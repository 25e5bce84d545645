/*
 * Network envelope with a RemoveUserSkillCommand as Body, plus Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;

    public class RemoveUserSkillCommandBack : NetworkRequest<RemoveUserSkillCommand>
    {
    }
}
