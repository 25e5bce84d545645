/*
 * Query carrying only a group name, typed to return a Group.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;

    public class CreateGroupQuery : IQuery<Group>
    {
        public string GroupName
        {
            get;
            set;
        }
    }
}
