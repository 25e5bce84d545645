/*
 * Network envelope with a DeleteUserCommand as Body, plus Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;

    public class DeleteUserCommandBack : NetworkRequest<DeleteUserCommand>
    {
    }
}
