/*
 * Command envelope holding ReconnectServiceCommand as Body, together with Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;

    public class ReconnectServiceCommandBack : NetworkRequest<ReconnectServiceCommand>
    {
    }
}
