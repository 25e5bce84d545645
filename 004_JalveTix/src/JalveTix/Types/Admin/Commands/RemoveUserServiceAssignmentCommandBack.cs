/*
 * Network envelope with a RemoveUserServiceAssignmentCommand as Body, plus Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;

    public class RemoveUserServiceAssignmentCommandBack : NetworkRequest<RemoveUserServiceAssignmentCommand>
    {
       
    }
}
