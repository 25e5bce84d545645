/*
 * Envelope over GetServicesAssignmentByUserQuery that also declares the
 * List<UserServiceAssignment> result type as an IQuery.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;
    using System.Collections.Generic;

    public class GetServicesAssignmentByUserQueryBack : NetworkRequest<GetServicesAssignmentByUserQuery, List<UserServiceAssignment>>, IQuery<List<UserServiceAssignment>>
    {
       
    }
}
