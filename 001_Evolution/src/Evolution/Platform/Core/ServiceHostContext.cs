/*
 * Collects what a hosted service uses at run time into one serializable object: the IoC container,
 * parameters, settings, logger, service discovery, metrics and container instance info. The logger
 * and the service discovery provider are resolved from the container during construction; the
 * other parts are passed in by the caller.
 */
using System;
using Newtonsoft.Json;
using Evolution.Platform.Core.Parameters;
using Evolution.Platform.Core.IoC.Funq;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Matrix;

namespace Evolution.Platform.Core
{
    [Serializable]
    public class ServiceHostContext : IServiceHostContext
    	{
        Container _container = null;
        
        public Container Container { get { return _container; } }
        public IParameters Parameters { get; protected set; }
        public ISettings Settings { get; protected set; }
        public IContextLogger Logger { get; protected set; }
        public IClusterProvider ServiceDiscovery { get; protected set; }
        public IMetrics Metrics { get; protected set; }
        public IContainerInstanceInfo ContainerInstance { get; protected set; }
        
        public ServiceHostContext(Container container, IParameters parameters, ISettings settings, IMetrics metrics
            , IContainerInstanceInfo container_instance_info)
        {
            _container = container;
            this.Parameters = parameters;

            // Both resolutions run once, here, and the results are stored. The container must
            // therefore hold IContextLogger and IClusterProvider registrations before this
            // constructor runs; registrations added later are not seen by this context.
            this.Logger = container.Resolve<IContextLogger>();
            this.ServiceDiscovery = container.Resolve<IClusterProvider>();
            this.Metrics = metrics;
            this.Settings = settings;
            this.ContainerInstance = container_instance_info;
        }
    }
}
