/*
 * Command holding a participation id and a group id, without implementing any id interface.
 */
namespace JalveTix.Types.Admin.Commands
{

    using JalveTix.Command;

    public class RemoveGroupPartCommand : ICommand
    {
        public long ParticipationId
        {
            get;
            set;
        }

        public long GroupId
        {
            get;
            set;
        }
    }
}
