/*
 * Envelope over GetServicesAssignmentOfUserQuery that is itself an IQuery returning
 * ServiceAssignmentsSet.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;

    public class GetServicesAssignmentOfUserQueryBack : NetworkRequest<GetServicesAssignmentOfUserQuery, ServiceAssignmentsSet>, IQuery<ServiceAssignmentsSet>
    {
       
    }
}
