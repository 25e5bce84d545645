/*
 * Envelope over GetAvailableServicesQuery that is also an IQuery for the same
 * List<UserServiceAvailable> result.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;
    using System.Collections.Generic;

    public class GetAvailableServicesQueryBack : NetworkRequest<GetAvailableServicesQuery, List<UserServiceAvailable>>, IQuery<List<UserServiceAvailable>>
    {
       
    }
}
