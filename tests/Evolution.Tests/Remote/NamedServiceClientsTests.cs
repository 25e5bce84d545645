/*
 * Tests the named-services path end to end. A NamedServicesHttpHost serves the services in a
 * container's catalog and announces them to a RegistryServer. NamedServiceClientFactory then finds
 * the cluster through that registry and invokes services by name. HostContainer builds the
 * container the host reads, adding the TZ shift service to the catalog only when the routes event
 * fires. OnCluster gives the other tests a started cluster server announced to a registry and an
 * initialized factory. Each of those tests then talks only to the typed service group the factory
 * hands out: admin, queues or time spans.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Registry.SimpleRegistry;
using Evolution.Platform.Services;
using Evolution.Presence.Query;
using Evolution.Queues.V1;
using JalveTix.TZ.Services;
using JalveTix.TZ.Services.Storage;
using JalveTix.Types.Admin.Commands;
using JalveTix.Types.Admin.DTO;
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
        /// <summary>
        /// Turns an action into a routes-registration observer, so the test can add catalog entries
        /// at the moment the host raises that event.
        /// </summary>
        class RoutesObserver : IRegisterHttpRoutesObserver
        {
            readonly Action _on_register;
            public RoutesObserver(Action on_register) { _on_register = on_register; }
            public Task OnRegisterRoutes() { _on_register(); return Task.CompletedTask; }
        }

        /// <summary>
        /// Cluster name used by the catalog, the host and the factory; the host announces it with
        /// /namedservice appended.
        /// </summary>
        const string Cluster = "v1/cluster/host";

        /// <summary>
        /// A host container as the worker builds it: catalog with a 002 TZ service registered by
        /// name when the routes event is raised, the registry stand-in as IClusterProvider.
        /// </summary>
        static Container HostContainer(RemoteLogger log, int registry_port)
        {
            var container = new Container();
            container.Register<ILogger>(log);
            // The cluster provider reads the same registry port, with a two second timeout.
            container.Register<IClusterProvider>(new SimpleRegistryProvider(log, registry_port, TimeSpan.FromSeconds(2)));
            // One subscriptions object serves as the registered notifier and as the target of
            // Subscribe below, which is how the host's routes event reaches the observer.
            var events = new ServiceEventsSubscriptions();
            container.Register<IServiceEventsNotifier>(events);
            container.UseNamedServicesCatalog(Cluster);
            var catalog = container.Resolve<INamedServicesCatalog>();

            var tz = JalveTix.TZ.Services.TZServiceFactory.Create(TZConfiguration.Create(), new TZSQLStorageFake(), log);
            // Registering inside the event means the route exists only after the host raises it,
            // so the announcement check below shows that late routes are still served and
            // announced.
            events.Subscribe(new RoutesObserver(() =>
                catalog.RegisterWithName<TZShift_Id, TZShift>("v1/tz/GetTZShift", () => (IService<TZShift_Id, TZShift>)tz.GetTZShiftService())));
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
                // The trailing slash lets relative route paths combine under the base URI.
                var base_uri = new Uri($"http://127.0.0.1:{Remote.FreePort()}/");
                using (var host = new NamedServicesHttpHost(container, base_uri, Cluster))
                {
                    // Start has to finish before reading the registry, since both announcements
                    // checked below depend on it.
                    await host.Start();

                    // Announced: the cluster endpoint and every route, the latter including those
                    // registered on the routes event.
                    var announced = (await provider.GetAllServices()).ToDictionary(s => s.ServiceName, s => s.ServiceAddress);
                    Assert.Equal(new Uri(base_uri, Cluster + "/namedservice"), announced[Cluster]);
                    // The route is announced in lower case, while the callers below use the
                    // mixed-case name.
                    Assert.Equal(new Uri(base_uri, "v1/tz/gettzshift"), announced["v1/tz/gettzshift"]);

                    // A route answers a plain POST of its JSON request.
                    var rest = HttpRest.NewClient(base_uri, TimeSpan.FromSeconds(10), log);
                    // HttpRest posts straight to the route URL, going through neither the registry
                    // nor the cluster endpoint.
                    var posted = await rest.ToService<TZShift_Id, TZShift>("v1/tz/GetTZShift").Apply(new TZShift_Id(100000001));
                    Assert.Equal("America/Costa_Rica", posted.OlsonName);
                    // A route the host does not serve maps to ItemNotFoundServiceException.
                    await Assert.ThrowsAsync<ItemNotFoundServiceException>(() => rest.ToService<TZShift_Id, TZShift>("v1/tz/Nope").Apply(new TZShift_Id(1)));

                    // The client factory finds the cluster in the registry and invokes by name.
                    var factory = new NamedServiceClientFactory(Cluster, log, new InProcessMetrics(), registry.Port, TimeSpan.FromSeconds(10));
                    // Initialize is awaited before any proxy is asked for, here and in OnCluster.
                    await factory.Initialize();
                    // The using disposes this proxy before the reactive one below is taken from
                    // the same factory.
                    using (var proxy = await factory.CreateServiceProxy<TZShift_Id, TZShift>("v1/tz/GetTZShift"))
                        Assert.Equal("America/Costa_Rica", (await proxy.Apply(new TZShift_Id(100000001))).OlsonName);
                    // Disposing that proxy leaves the factory's other proxies working.
                    var reactive = await factory.ReactiveCreateServiceProxy<TZShift_Id, TZShift>("v1/tz/GetTZShift").FirstAsync();
                    // FirstAsync awaits the first proxy the observable yields.
                    Assert.Equal("America/Costa_Rica", (await reactive.Apply(new TZShift_Id(100000001))).OlsonName);

                    // A name the catalog lacks comes back as the dispatcher's error.
                    var missing = await Assert.ThrowsAnyAsync<Exception>(async () =>
                        await (await factory.CreateServiceProxy<QueryQueueRequestDTO, QueueInfoResponse>("v1/queues/Unknown")).Apply(new QueryQueueRequestDTO()));
                    // GetOriginalException unwraps to the error sent back by the cluster's
                    // dispatcher, whose message names the missing service.
                    Assert.Contains("does not contain service v1/queues/Unknown", missing.GetOriginalException().Message);
                }

                // Stopping the host unannounces everything it announced.
                Assert.Empty(await provider.GetAllServices());
            }
        }

        /// <summary>Starts the cluster stand-in, announces it to a registry stand-in and runs test with a client factory initialized on the cluster.</summary>
        static async Task OnCluster(ClusterServer cluster, Func<NamedServiceClientFactory, RemoteLogger, Task> test)
        {
            var log = new RemoteLogger();
            using (var registry = (RegistryServer)new RegistryServer(Remote.FreePort()).Start())
            using (cluster.Start())
            {
                // No route list is passed here; the factory below is built on cluster.Cluster, the
                // name this announcement makes resolvable.
                RegistryAnnouncer.Announce(registry.Port, cluster);
                var factory = new NamedServiceClientFactory(cluster.Cluster, log, new InProcessMetrics(), registry.Port, TimeSpan.FromSeconds(10));
                await factory.Initialize();
                // The test runs inside both using blocks, so registry and cluster stay up until
                // its task completes.
                await test(factory, log);
            }
        }

        [Fact]
        public Task Admin_services_reach_the_admin_cluster_through_the_registry()
        {
            return OnCluster(new AdminServer(Remote.FreePort()), async (factory, log) =>
            {
                // Admin calls return observables; FirstAsync awaits the single reply of each.
                var services = factory.GetAdminServices(log);

                var group = await services.CreateGroup(new CreateGroupQueryBack { Body = new CreateGroupQuery { GroupName = "night shift" } }).FirstAsync();
                Assert.Equal("night shift", group.GroupName);
                // Only the new group is listed, so the admin server starts with no groups.
                Assert.Equal(new[] { group.GroupId }, (await services.ListGroups(new GetGroupsQueryBack()).FirstAsync()).Select(g => g.GroupId));
                Assert.True(await services.DeleteGroup(new DeleteGroupCommandBack { Body = new DeleteGroupCommand { GroupId = group.GroupId } }).FirstAsync());
                // Deleting the same group twice gives true then false: a missing group is reported
                // as a result, not as an error.
                Assert.False(await services.DeleteGroup(new DeleteGroupCommandBack { Body = new DeleteGroupCommand { GroupId = group.GroupId } }).FirstAsync());
            });
        }

        [Fact]
        public Task Queue_services_keep_the_host_clusters_queues()
        {
            return OnCluster(new HostClusterServer(Remote.FreePort()), async (factory, log) =>
            {
                var queues = factory.GetQueueServices(log);

                // Campaign 7 gets two items: one created together with its document, one queuing
                // the existing document 55 with a skill whose minimum is 40.
                var created = await queues.CreateAndQueueDocument(new CreateAndQueueDocumentRequest { CampaignId = 7, Subject = "refund", Priority = 2 }).FirstAsync();
                var queued = await queues.QueueDocument(new QueueDocumentRequest { CampaignId = 7, DocumentId = 55, Skillset = { new QueueSkill { IdSkill = 3, MinValue = 40 } } }).FirstAsync();
                var details = await queues.QueryQueueDetails(new QueryQueueDetailsRequestDTO { CampaignId = 7 }).FirstAsync();
                Assert.Equal(2, details.QueueInfo.QueuedElementsCount);
                // Positions follow queuing order from 1: the created item is at position 1,
                // document 55 at position 2.
                Assert.Equal(new[] { (created.InteractionId, created.DocumentId, 1L), (queued.InteractionId, 55L, 2L) },
                    details.Items.Select(i => (i.InteractionId, i.DocumentId, i.PosNum)));
                Assert.Equal(("refund", 2), (details.Items[0].Subject, details.Items[0].Priority));

                // An update sets only the values it carries.
                var updated = (await queues.Update(new UpdateQueueItemRequest { CampaignId = 7, InteractionId = queued.InteractionId, Priority = 9 }).FirstAsync()).QueueItemInfo;
                // The update carries only Priority, so document 55 and the skill value 40 must
                // survive next to the new priority 9.
                Assert.Equal((9, 55L, 40), (updated.Priority, updated.DocumentId, updated.SkillSet.Skills.Single().Value));

                // A copy leaves its source queued, a move takes it out; each queues the document as a new interaction.
                var copy = await queues.CopyDocToQueue(new CopyDocToQueueRequest { CampaignId = 8, InteractionId = created.InteractionId }).FirstAsync();
                var move = await queues.MoveDocToQueue(new MoveDocToQueueRequest { CampaignId = 8, InteractionId = queued.InteractionId }).FirstAsync();
                // The reply is read by index below, campaign 7 at 0 and campaign 8 at 1, matching
                // this list's order.
                var campaigns = new List<CampaignL> { new CampaignL { CampaignId = 7 }, new CampaignL { CampaignId = 8 } };
                var by_service = await queues.QueryQueueDetailsByService(new QueryQueueDetailsByServiceRequestDTO { CampaignList = campaigns }).FirstAsync();
                // Campaign 7 keeps the copied source and has lost the moved item.
                Assert.Equal(new[] { created.InteractionId }, by_service.CampaignQueues[0].Items.Select(i => i.InteractionId));
                // Campaign 8 holds both new interactions, each with the document id of its source.
                Assert.Equal(new[] { (copy.InteractionId, created.DocumentId), (move.InteractionId, 55L) },
                    by_service.CampaignQueues[1].Items.Select(i => (i.InteractionId, i.DocumentId)));

                // Dequeuing the last item in campaign 7 brings its count to 0.
                await queues.DeQueue(new DeQueueRequest { InteractionId = created.InteractionId }).FirstAsync();
                Assert.Equal(0, (await queues.QueryQueueInfo(new QueryQueueRequestDTO { CampaignId = 7 }).FirstAsync()).QueueInfo.QueuedElementsCount);
                // A second dequeue of the same interaction is an error, not a no-op, and its
                // message names the interaction.
                var gone = await Assert.ThrowsAnyAsync<Exception>(async () => await queues.DeQueue(new DeQueueRequest { InteractionId = created.InteractionId }).FirstAsync());
                Assert.Contains($"interaction {created.InteractionId} is not queued", gone.GetOriginalException().Message);
            });
        }

        [Fact]
        public Task Time_span_queries_of_both_shapes_reach_the_activities_cluster()
        {
            return OnCluster(new ActivitiesServer(Remote.FreePort()), async (factory, log) =>
            {
                var time_spans = factory.GetTimeSpanServices(log);
                // Both query shapes, one built from a single number and one from two, go through
                // the same QueryTimeSpan call; only a non-null reply is checked.
                Assert.NotNull(await time_spans.QueryTimeSpan(new AgentSessionAccumulatedTimeSpanQuery(5)).FirstAsync());
                Assert.NotNull(await time_spans.QueryTimeSpan(new DailyAgentSessionAccumulatedTimeSpanQuery(4, 9)).FirstAsync());
            });
        }
    }
}
