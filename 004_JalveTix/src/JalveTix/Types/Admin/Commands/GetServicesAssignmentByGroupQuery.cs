/*
 * Query keyed by one group id and typed to return a list of GroupServiceAssignment.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using System.Collections.Generic;
    using JalveTix.Types.Admin.DTO;

    public class GetServicesAssignmentByGroupQuery : IQuery<List<GroupServiceAssignment>>
    {
        public long GroupId
        {
            get;
            set;
        }
    }
}
