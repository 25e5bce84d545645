/*
 * Envelope over GetServicesAssignmentQuery that is also an IQuery for the List<Service> result.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using System.Collections.Generic;
    using JalveTix.Types.Admin.DTO;

    public class GetServicesAssignmentQueryBack : NetworkRequest<GetServicesAssignmentQuery, List<Service>>, IQuery<List<Service>>
    {
       
    }
}
