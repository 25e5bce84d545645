/*
 * Plain command payload holding four long ids: the partaker group, the participation type, the
 * assigning superviser and the service. All four stay 0 until set.
 */
namespace JalveTix.Types.Admin.Commands
{

    using JalveTix.Command;

    public class AddGroupPartCommand : ICommand
    {
        public long idPartakerGroup
        {
            get;
            set;
        }

        public long idParticipationType
        {
            get;
            set;
        }

        public long idAssignerSuperviser
        {
            get;
            set;
        }

        public long serviceId
        {
            get;
            set;
        }
    }
}
