/*
 * Command envelope holding GetUserGroupsCommand as Body, together with Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    using JalveTix.Types.Admin.DTO;
    public class GetUserGroupsCommandBack: NetworkRequest<GetUserGroupsCommand>
    {
    }
}
