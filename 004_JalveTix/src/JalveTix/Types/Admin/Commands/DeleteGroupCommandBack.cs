/*
 * Network envelope with a DeleteGroupCommand as Body, plus Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;

    public class DeleteGroupCommandBack :  NetworkRequest<DeleteGroupCommand>
    {
    }
}
