/*
 * Command carrying a single group id, which is 0 until set.
 */
namespace JalveTix.Types.Admin.Commands
{

    using JalveTix.Command;
    using JalveTix.Query;

    public class DeleteGroupCommand : ICommand
    {
        public long GroupId
        {
            get;
            set;
        }

    }
}
