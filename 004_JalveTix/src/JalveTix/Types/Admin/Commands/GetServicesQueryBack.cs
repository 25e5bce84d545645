/*
 * Envelope over GetServicesQuery that is itself an IQuery returning List<ServiceComplete>.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;
    using System.Collections.Generic;

    public class GetServicesQueryBack : NetworkRequest<GetServicesQuery, List<ServiceComplete>>, IQuery<List<ServiceComplete>>
    {
    }
}
