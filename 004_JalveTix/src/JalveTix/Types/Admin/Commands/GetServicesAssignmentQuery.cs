/*
 * Query with no parameters, typed to return a list of Service.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using System.Collections.Generic;
    using JalveTix.Types.Admin.DTO;

    public class GetServicesAssignmentQuery : IQuery<List<Service>>
    { 
     
    }
}
