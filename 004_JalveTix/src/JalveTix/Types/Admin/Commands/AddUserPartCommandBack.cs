/*
 * Network envelope carrying an AddUserPartCommand as Body, plus Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;

    public class AddUserPartCommandBack : NetworkRequest<AddUserPartCommand>
    {
    }
}
