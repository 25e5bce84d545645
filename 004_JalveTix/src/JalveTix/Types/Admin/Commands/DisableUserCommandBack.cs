/*
 * Network envelope with a DisableUserCommand as Body, plus Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;

    public class DisableUserCommandBack : NetworkRequest<DisableUserCommand>
    {
    }
}
