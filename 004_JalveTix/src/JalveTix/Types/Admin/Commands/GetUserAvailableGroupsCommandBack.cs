/*
 * Command envelope placing GetUserAvailableGroupsCommand in Body, beside Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    using JalveTix.Types.Admin.DTO;

    public class GetUserAvailableGroupsCommandBack : NetworkRequest<GetUserAvailableGroupsCommand>
    {
    }
}
