/*
 * Command envelope holding ReconnectUserCommand as Body, together with Meta.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    
    public class ReconnectUserCommandBack : NetworkRequest<ReconnectUserCommand>
    {
    }
}
