/*
 * Exposes the orchestrator's container operations as Tasks: marking a deployed container, listing
 * all containers, and starting and stopping a container. Each public method builds a fresh proxy
 * for a fixed "v1/..." route through the shared client builder. It then invokes that proxy with a
 * request built from its arguments, wraps the call in WithLogGuard under an operation label, and
 * converts the observable to a Task. The builder, logger and timeout are fixed at construction and
 * shared by every call; no other state is kept between calls.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evolution.Platform.Services.Orchestrator;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Threading.Tasks;
using Evolution.Platform.Recipes;
using System;

namespace Evolution.Platform.Services
{
    internal class OrchestratorServices: IOrchestratorServices
    {
        IClientBuilder _factory;
        IContextLogger _logger;
        /// <summary>
        /// Passed to every proxy Build call, so all four operations share the same timeout.
        /// </summary>
        TimeSpan _timeout;

        public OrchestratorServices(IClientBuilder client_factory, IContextLogger logger, TimeSpan timeout)
        {
            _logger  = logger;
            _factory = client_factory;
            _timeout = timeout;
        }

        IObservable<IService<T, R>> ReactiveCreateServiceProxy<T, R>(string service_name)
        {
            // Build runs on the thread pool, so callers are not blocked while the proxy is
            // created. Take(1) caps the sequence at the single proxy, and a Build failure arrives
            // as an error that ends up in the returned Task.
            return Observable.Start(() => { return _factory.Build<T, R>(service_name, _timeout); }, ThreadPoolScheduler.Instance).Take(1);
        }

        public Task SetDeployedContainer(SetDeployedContainer req)
        {
            var s1 = ReactiveCreateServiceProxy<SetDeployedContainer, Nothing>("v1/containers/deployed");

            // The typed result is Nothing, so the method returns a plain Task that only signals
            // completion or failure.
            return s1.InvokeService(req).WithLogGuard(@"setDeployedcontainer", _logger).ToTask();
        }


        public Task<IList<ExtendedMatrixContainerDescriptor>> GetAllContainers()
        {
            var s1 = ReactiveCreateServiceProxy<GetAllContainers, IList<ExtendedMatrixContainerDescriptor>>("v1/allcontainers");

            // The request has no fields to set; the route alone selects the operation.
            var req = new GetAllContainers();

            return s1.InvokeService(req).WithLogGuard("GetAllContainers", _logger).ToTask();
        }


        public Task<MatrixContainerStarted> StartContainer(string full_folder_name, string config_name)
        {
            var s1 = ReactiveCreateServiceProxy<StartMatrixContainer, MatrixContainerStarted>("v1/containers/start");
            // The folder path and config file name are passed through unchanged as the start
            // request.
            var req = new StartMatrixContainer
            {
                Path           = full_folder_name,
                ConfigFileName = config_name
            };

            return s1.InvokeService(req).WithLogGuard("StartContainer", _logger).ToTask();
        }

        public Task<MatrixContainerClosed> StopContainer(string container_id)
        {
            var s1 = ReactiveCreateServiceProxy<CloseMatrixContainer, MatrixContainerClosed>("v1/containers/close");
            // The container is identified only by its id string.
            var req = new CloseMatrixContainer { ContainerId = container_id };

            return s1.InvokeService(req).WithLogGuard("StopContainer", _logger).ToTask();
        }
    }
}
