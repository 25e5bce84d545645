/*
 * Network envelope with an UpdateUserSkillCommand as Body, plus Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;

    public class UpdateUserSkillCommandBack : NetworkRequest<UpdateUserSkillCommand>
    {
    }
}
