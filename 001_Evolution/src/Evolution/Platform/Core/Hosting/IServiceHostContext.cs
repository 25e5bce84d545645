using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Core.Parameters;
using Evolution.Platform.Matrix;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;

namespace Evolution.Platform.Core
{
    /// <summary>
    /// What a hosted service gets from the worker: the module's container, its own parameters, the
    /// module settings, logger, discovery, metrics and the running container's identity.
    /// </summary>
    public interface IServiceHostContext
    {
        Container Container { get; }
        IParameters Parameters { get; }
        ISettings Settings { get; }
        IContextLogger Logger { get; }
        IClusterProvider ServiceDiscovery { get; }
        IMetrics Metrics { get; }
        IContainerInstanceInfo ContainerInstance { get; }
    }
}
