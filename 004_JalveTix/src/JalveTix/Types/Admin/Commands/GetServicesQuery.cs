/*
 * Query with no parameters, typed to return a list of ServiceComplete.
 */
namespace JalveTix.Types.Admin.Commands
{
    using System.Collections.Generic;
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;

    public class GetServicesQuery : IQuery<List<ServiceComplete>>
    {
    }
}
