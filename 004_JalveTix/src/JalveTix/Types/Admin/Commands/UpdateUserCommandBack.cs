/*
 * Network envelope with an UpdateUserCommand as Body, plus Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;

    public class UpdateUserCommandBack :  NetworkRequest<UpdateUserCommand>
    {
    }
}
