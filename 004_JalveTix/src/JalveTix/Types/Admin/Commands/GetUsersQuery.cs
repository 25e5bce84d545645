/*
 * Query for a list of User. Its only parameter is an int MaxResults, which is 0 until set.
 */
namespace JalveTix.Types.Admin.Commands
{
    using System.Collections.Generic;
    using JalveTix.Command;
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;


    public class GetUsersQuery : IQuery<List<User>>
    {
        public int MaxResults
        {
            get;
            set;
        }
    }
}
