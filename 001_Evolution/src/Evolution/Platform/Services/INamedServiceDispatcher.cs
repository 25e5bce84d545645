/*
 * Dispatcher that is itself an IService over named-service requests and also exposes an
 * asynchronous InvokeActionCommand.
 */
using System.Threading.Tasks;

using ZALTEVAN.Core;

namespace Evolution.Platform.Services
{
    public interface INamedServiceDispatcher : IService<InvokeNamedServiceRequest, InvokeNamedServiceResult>
    {
        Task<InvokeNamedServiceResult> InvokeActionCommand(InvokeNamedServiceRequest invoke_command);
    }
}
