/*
 * Query with no parameters, typed to return a list of Group.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using System.Collections.Generic;
    using JalveTix.Types.Admin.DTO;

    public class GetGroupsQuery : IQuery<List<Group>>
    {
    }
}
