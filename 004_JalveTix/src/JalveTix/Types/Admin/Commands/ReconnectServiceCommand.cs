/*
 * Command carrying a single service id, exposed through IHaveServiceId.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;

    public class ReconnectServiceCommand : ICommand, IHaveServiceId
    {
        public long ServiceId
        {
            get;
            set;
        }
    }
}
