/*
 * Envelope wrapping GetServicesAssignmentByGroupQuery with Meta. It is itself an IQuery over
 * List<GroupServiceAssignment>.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;
    using System.Collections.Generic;

    public class GetServicesAssignmentByGroupQueryBack : NetworkRequest<GetServicesAssignmentByGroupQuery, List<GroupServiceAssignment>>, IQuery<List<GroupServiceAssignment>>
    {
       
    }
}
