/*
 * Envelope over GetUsersQuery that is itself an IQuery for the List<User> result.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using System.Collections.Generic;
    using JalveTix.Types.Admin.DTO;

    public class GetUsersQueryBack : NetworkRequest<GetUsersQuery, List<User>>, IQuery<List<User>>
    {
        
    }
}
