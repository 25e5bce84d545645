/*
 * Network envelope with an AddUserSkillCommand as Body, plus Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;

    public class AddUserSkillCommandBack : NetworkRequest<AddUserSkillCommand>
    {
    }
}
