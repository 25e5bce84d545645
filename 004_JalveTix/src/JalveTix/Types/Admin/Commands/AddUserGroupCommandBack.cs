/*
 * Network envelope placing an AddUserGroupCommand in Body, next to Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;

    public class AddUserGroupCommandBack : NetworkRequest<AddUserGroupCommand>
    {
    }
}
