/*
 * Network envelope with a RemoveUserGroupCommand as Body, plus Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    
    public class RemoveUserGroupCommandBack: NetworkRequest<RemoveUserGroupCommand>
    {
    }
}
