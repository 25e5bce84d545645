using ZALTEVAN.Core;
using Evolution.Platform.Core.Parameters;

namespace Evolution.Platform.Core
{
    /// <summary>
    /// Entry point of a hosted service: run with its parameters, ends with a return code.
    /// </summary>
    public interface IHostedServiceMain : IService<IMainParams, IMainResult>
    {
    }

    public interface IMainParams
    {
        IParameters Parameters { get; }
        IServiceHostContext WorkerContext { get; }
    }

    public interface IMainResult
    {
        long ReturnCode { get; set; }
    }

    /// <summary>
    /// First pass of a hosted module: registers what the module's services need in the container.
    /// </summary>
    public interface IDependencyBuilder : IService<IServiceHostContext, Nothing>
    {
    }
}
