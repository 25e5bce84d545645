/*
 * Network envelope with an EnableUserCommand as Body, plus Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;

    public class EnableUserCommandBack : NetworkRequest<EnableUserCommand>
    {
    }
}
