using System;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Registry.SimpleRegistry;
using Evolution.Platform.Services;
using Evolution.Presence;
using Evolution.Presence.Query;
using Evolution.Queues.V1;
using JalveTix.TZ.Services;
using JalveTix.TZ.Services.Storage;
using JalveTix.Types.Admin.Commands;
using JalveTix.Types.TZ;
using Stubs.Servers;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Http;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;
using Xunit;

namespace Evolution.Tests.Remote
{
    public class NamedServiceClientsTests
    {
        class RoutesObserver : IRegisterHttpRoutesObserver
        {
            readonly Action _on_register;
            public RoutesObserver(Action on_register) { _on_register = on_register; }
            public Task OnRegisterRoutes() { _on_register(); return Task.CompletedTask; }
        }

        const string Cluster = "v1/cluster/host";

        /// <summary>
        /// A host container as the worker builds it: catalog with a 002 TZ service registered by
        /// name, queue and dashboard routes registered when the routes event is raised, the
        /// registry stand-in as IClusterProvider.
        /// </summary>
        static Container HostContainer(RemoteLogger log, int registry_port)
        {
            var container = new Container();
            container.Register<ILogger>(log);
            container.Register<IClusterProvider>(new SimpleRegistryProvider(log, registry_port, TimeSpan.FromSeconds(2)));
            var events = new ServiceEventsSubscriptions();
            container.Register<IServiceEventsNotifier>(events);
            container.UseNamedServicesCatalog(Cluster);
            var catalog = container.Resolve<INamedServicesCatalog>();

            var tz = JalveTix.TZ.Services.TZServiceFactory.Create(TZConfiguration.Create(), new TZSQLStorageFake(), log);
            catalog.RegisterWithName<TZShift_Id, TZShift>("v1/tz/GetTZShift", () => (IService<TZShift_Id, TZShift>)tz.GetTZShiftService());
            events.Subscribe(new RoutesObserver(() =>
            {
                catalog.RegisterWithName<QueryQueueRequestDTO, QueueInfoResponse>("v1/queues/GetQueueInfo",
                    () => req => Task.FromResult(new QueueInfoResponse { QueueInfo = new QueueInfo { CampaignId = req.CampaignId, QueuedElementsCount = 3 } }));
                catalog.RegisterWithName<AgentSessionAccumulatedTimeSpanQuery, AgentSessionAccumulatedTimeSpanDTO>("v1/dashboards/GetAgentSessionAccumulatedTimeSpan",
                    () => req => Task.FromResult(new AgentSessionAccumulatedTimeSpanDTO()));
            }));
            return container;
        }

        [Fact]
        public async Task Host_serves_the_catalog_announces_it_and_the_factory_reaches_it_by_name()
        {
            var log = new RemoteLogger();
            using (var registry = (RegistryServer)new RegistryServer(Remote.FreePort()).Start())
            {
                var container = HostContainer(log, registry.Port);
                var provider = new SimpleRegistryProvider(log, registry.Port, TimeSpan.FromSeconds(2));
                var base_uri = new Uri($"http://127.0.0.1:{Remote.FreePort()}/");
                using (var host = new NamedServicesHttpHost(container, base_uri, Cluster))
                {
                    await host.Start();

                    // Announced: the cluster endpoint and every route, the latter including those
                    // registered on the routes event.
                    var announced = (await provider.GetAllServices()).ToDictionary(s => s.ServiceName, s => s.ServiceAddress);
                    Assert.Equal(new Uri(base_uri, Cluster + "/namedservice"), announced[Cluster]);
                    Assert.Equal(new Uri(base_uri, "v1/queues/getqueueinfo"), announced["v1/queues/getqueueinfo"]);
                    Assert.Contains("v1/tz/gettzshift", announced.Keys);

                    // A route answers a plain POST of its JSON request.
                    var rest = HttpRest.NewClient(base_uri, TimeSpan.FromSeconds(10), log);
                    var info = await rest.ToService<QueryQueueRequestDTO, QueueInfoResponse>("v1/queues/GetQueueInfo").Apply(new QueryQueueRequestDTO { CampaignId = 11 });
                    Assert.Equal(11, info.QueueInfo.CampaignId);
                    await Assert.ThrowsAsync<ItemNotFoundServiceException>(() => rest.ToService<QueryQueueRequestDTO, QueueInfoResponse>("v1/queues/Nope").Apply(new QueryQueueRequestDTO()));

                    // The client factory finds the cluster in the registry and invokes by name.
                    var factory = new NamedServiceClientFactory(Cluster, log, new InProcessMetrics(), registry.Port, TimeSpan.FromSeconds(10));
                    await factory.Initialize();
                    var shift = await (await factory.CreateServiceProxy<TZShift_Id, TZShift>("v1/tz/GetTZShift")).Apply(new TZShift_Id(100000001));
                    Assert.Equal("America/Costa_Rica", shift.OlsonName);
                    var reactive = await factory.ReactiveCreateServiceProxy<TZShift_Id, TZShift>("v1/tz/GetTZShift").FirstAsync();
                    Assert.Equal("America/Costa_Rica", (await reactive.Apply(new TZShift_Id(100000001))).OlsonName);

                    var queue = await factory.GetQueueServices(log).QueryQueueInfo(new QueryQueueRequestDTO { CampaignId = 7 }).FirstAsync();
                    Assert.Equal(7, queue.QueueInfo.CampaignId);
                    Assert.NotNull(await factory.GetTimeSpanServices(log).QueryTimeSpan(new AgentSessionAccumulatedTimeSpanQuery(5)).FirstAsync());

                    // A name the catalog lacks comes back as the dispatcher's error.
                    var missing = await Assert.ThrowsAnyAsync<Exception>(async () =>
                        await (await factory.CreateServiceProxy<QueryQueueRequestDTO, QueueInfoResponse>("v1/queues/Unknown")).Apply(new QueryQueueRequestDTO()));
                    Assert.Contains("does not contain service v1/queues/Unknown", missing.GetOriginalException().Message);
                }

                // Stopping the host unannounces everything it announced.
                Assert.Empty(await provider.GetAllServices());
            }
        }

        [Fact]
        public async Task Admin_services_reach_the_admin_cluster_through_the_registry()
        {
            var log = new RemoteLogger();
            using (var registry = (RegistryServer)new RegistryServer(Remote.FreePort()).Start())
            using (var admin = (AdminServer)new AdminServer(Remote.FreePort()).Start())
            {
                RegistryAnnouncer.Announce(registry.Port, AdminServer.ClusterName, new Uri(admin.BaseUri, AdminServer.ClusterRoute));
                var factory = new NamedServiceClientFactory(AdminServer.ClusterName, log, new InProcessMetrics(), registry.Port, TimeSpan.FromSeconds(10));
                await factory.Initialize();
                var services = factory.GetAdminServices(log);

                var group = await services.CreateGroup(new CreateGroupQueryBack { Body = new CreateGroupQuery { GroupName = "night shift" } }).FirstAsync();
                Assert.Equal("night shift", group.GroupName);
                Assert.Equal(new[] { group.GroupId }, (await services.ListGroups(new GetGroupsQueryBack()).FirstAsync()).Select(g => g.GroupId));
                Assert.True(await services.DeleteGroup(new DeleteGroupCommandBack { Body = new DeleteGroupCommand { GroupId = group.GroupId } }).FirstAsync());
                Assert.False(await services.DeleteGroup(new DeleteGroupCommandBack { Body = new DeleteGroupCommand { GroupId = group.GroupId } }).FirstAsync());
            }
        }
    }
}
