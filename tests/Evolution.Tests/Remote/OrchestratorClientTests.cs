/*
 * Checks that UseOrchestratorClient puts an orchestrator client into a container, and that the
 * client finds an OrchestratorServer through a registry. It then takes one container through
 * deploy, start and stop, reading the container list after each step, and ends with a stop that
 * must fail.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Services;
using Evolution.Platform.Services.Orchestrator;
using Stubs.Servers;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using Xunit;

namespace Evolution.Tests.Remote
{
    public class OrchestratorClientTests
    {
        [Fact]
        public async Task UseOrchestratorClient_deploys_lists_starts_and_stops_containers()
        {
            var log = new RemoteLogger();
            using (var registry = (RegistryServer)new RegistryServer(Remote.FreePort()).Start())
            using (var orchestrator = new OrchestratorServer(Remote.FreePort()).Start())
            {
                RegistryAnnouncer.Announce(registry.Port, orchestrator, OrchestratorServer.Routes);
                var container = new Container();
                container.Register<ILogger>(log);
                // Before UseOrchestratorClient nothing is registered, so TryResolve gives null
                // instead of throwing.
                Assert.Null(container.TryResolveOrchestratorClient());
                // The client finds the orchestrator through the registry port given here, which is
                // why the routes were announced first.
                container.UseOrchestratorClient(registry.Port, TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(10));
                var client = container.TryResolveOrchestratorClient();
                Assert.NotNull(client);

                // Deploying records the folder and config name but leaves the container stopped.
                await client.SetDeployedContainer(new SetDeployedContainer("/opt/modules/sales", "sales"));
                var deployed = (await client.GetAllContainers()).Single();
                Assert.Equal(("/opt/modules/sales", "sales", false), (deployed.Folder, deployed.ConfigName, deployed.IsStarted));

                var started = await client.StartContainer("/opt/modules/sales", "sales");
                Assert.Equal("sales", started.StartedContainerName);
                var running = (await client.GetAllContainers()).Single();
                // The list's ContainerId is converted with ToString to compare it with the id
                // string the start reply returns.
                Assert.Equal((true, started.StartedContainerId), (running.IsStarted, running.ContainerId.ToString()));

                var closed = await client.StopContainer(started.StartedContainerId);
                Assert.Equal(started.StartedContainerId, closed.ClosedContainerId);
                // After the stop the container is still listed, only no longer started.
                Assert.False((await client.GetAllContainers()).Single().IsStarted);

                // Stopping a container that is not running is an error whose message says so.
                var error = await Assert.ThrowsAnyAsync<Exception>(() => client.StopContainer(started.StartedContainerId));
                Assert.Contains("no running container", error.GetOriginalException().Message);
            }
        }
    }
}
