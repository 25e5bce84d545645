/*
 * Envelope over GetGroupsQuery that also declares the List<Group> result type itself.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using System.Collections.Generic;
    using JalveTix.Types.Admin.DTO;

    public class GetGroupsQueryBack : NetworkRequest<GetGroupsQuery, List<Group>>, IQuery<List<Group>>
    {
    }
}
