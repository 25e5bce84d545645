/*
 * Envelope over GetServicesAssignmentByServiceQuery that is itself an IQuery returning
 * ServiceAssignmentsSet.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;
    public class GetServicesAssignmentByServiceQueryBack : NetworkRequest<GetServicesAssignmentByServiceQuery, ServiceAssignmentsSet>, IQuery<ServiceAssignmentsSet>
    {
       
    }
}
