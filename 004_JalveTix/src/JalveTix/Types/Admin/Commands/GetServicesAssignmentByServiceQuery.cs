/*
 * Query keyed by a service id through IHaveServiceId. It returns a ServiceAssignmentsSet, which
 * holds separate user and group assignment lists.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.Security;
    using JalveTix.Types.Admin.DTO;

    public class GetServicesAssignmentByServiceQuery : IQuery<ServiceAssignmentsSet>, IHaveServiceId
    {
        public long ServiceId
        {
            get;
            set;
        }
    }
}
