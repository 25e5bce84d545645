/*
 * Adds a Funq container extension that registers the orchestrator client lazily, plus a helper
 * that resolves it.
 */
using System;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Recipes;
using Evolution.Platform.Services.Orchestrator;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;

namespace Evolution.Platform.Services
{
    public static class OrchestratorClientSetup
    {
        /// <summary>
        /// The factory runs on first resolve, and ReuseScope.Container then keeps that one
        /// OrchestratorServices for the container's lifetime. A null port or discovery timeout goes
        /// to the registry provider unchanged, while a null requestTimeout becomes 30 seconds.
        /// </summary>
        public static void UseOrchestratorClient(this Container container, int? service_registry_port = null, TimeSpan? serviceDiscoveryTimeout = null, TimeSpan? requestTimeout = null)
        {
            container.Register<IOrchestratorServices>(c =>
            {
                var logger = c.TryResolve<ILogger>().Safe().AsContextLogger();

                // Only the builder configuration is created here; OrchestratorServices receives
                // the configured builder, not a built service.
                var client = HttpClientBuilder
                            .ConfigureWith()
                            .UseLogger(logger)
                            .UseSimpleRegistryProvider(service_registry_port, serviceDiscoveryTimeout);

                return new OrchestratorServices(client, logger, requestTimeout ?? TimeSpan.FromSeconds(30));

            }).ReusedWithin(ReuseScope.Container);
        }

        /// <summary>
        /// Resolves the IOrchestratorServices registered above, or null.
        /// </summary>
        public static IOrchestratorServices TryResolveOrchestratorClient(this Container container)
        {
            return container.TryResolve<IOrchestratorServices>();
        }
    }
}
