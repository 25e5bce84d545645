/*
 * Tests AnnouncementKeeper, which registers a service instance in a cluster registry and keeps
 * renewing it, together with a proxy that follows the registry's server set. InMemoryRegistry
 * plays the registry: it logs every announce and unannounce in Calls and can be told to fail a
 * given number of announces. It also keeps one ServerSet per service name and updates it on each
 * change. Eventually polls a condition, so tests can wait for background renewals without fixed
 * sleeps.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JalveTix.Types.Platform.ServiceDiscovery;
using Newtonsoft.Json;
using Xunit;
using ZALTEVAN.Core;
using ZALTEVAN.Core.ServiceDiscovery;

namespace Evolution.Tests.Core
{
    public class ServiceDiscoveryTests
    {
        /// <summary>
        /// In-memory registry: announcing adds (or renews) an instance, unannouncing removes it,
        /// and each change updates the registry's ServerSet of that service.
        /// </summary>
        class InMemoryRegistry : IClusterProvider
        {
            public readonly ConcurrentQueue<string> Calls = new ConcurrentQueue<string>();
            /// <summary>
            /// Each announce decrements this and fails while the result is still zero or more:
            /// starting at 1, the first announce fails (0) and the second succeeds (-1).
            /// </summary>
            public int FailuresLeft;
            readonly object _lock = new object();
            readonly List<ServiceInstance> _instances = new List<ServiceInstance>();
            readonly Dictionary<string, ServerSet> _sets = new Dictionary<string, ServerSet>();
            int _next;

            public Task<ServerSet> GetServerSetOf(string serviceName)
            {
                lock (_lock) return Tasks.FromResult(SetOf(serviceName));
            }

            public Task<IList<ServiceInstance>> GetAllServices()
            {
                lock (_lock) return Tasks.FromResult((IList<ServiceInstance>)_instances.ToList());
            }

            public Task<IAnnouncement> AnnounceServiceAsync(string serviceName, string serviceId, Uri uri, TimeSpan? check_interval)
            {
                // Logged before the failure check, so failed attempts appear in Calls too.
                Calls.Enqueue("announce:" + (serviceId ?? "null"));
                if (Interlocked.Decrement(ref FailuresLeft) >= 0)
                    return TaskFailed.FromException<IAnnouncement>(new ServiceException("registry down", true));
                lock (_lock)
                {
                    var instance = _instances.FirstOrDefault(i => i.ServiceID == serviceId);
                    if (instance == null)
                    {
                        // A null id gets a generated one made of the service name and a counter,
                        // so the first is "adder-1". An id already present is returned as is,
                        // without republishing.
                        instance = new ServiceInstance(serviceId ?? $"{serviceName}-{++_next}", serviceName, uri, new List<string>(), check_interval);
                        _instances.Add(instance);
                        Publish(serviceName);
                    }
                    return Tasks.FromResult((IAnnouncement)new Announcement(instance));
                }
            }

            public Task<Nothing> UnannounceServiceAsync(string serviceId)
            {
                Calls.Enqueue("unannounce:" + serviceId);
                lock (_lock)
                {
                    var gone = _instances.Where(i => i.ServiceID == serviceId).ToList();
                    _instances.RemoveAll(i => i.ServiceID == serviceId);
                    foreach (var name in gone.Select(i => i.ServiceName).Distinct()) Publish(name);
                }
                return Tasks.FromResult();
            }

            ServerSet SetOf(string name)
            {
                // Created once per name and returned as the same object afterwards, so a proxy
                // holding it sees every later Update.
                if (!_sets.TryGetValue(name, out var set)) _sets[name] = set = new ServerSet(name);
                return set;
            }

            void Publish(string name)
            {
                // Called only inside the lock; it replaces the set's instances with those
                // currently held for that service.
                SetOf(name).Update(_instances.Where(i => i.ServiceName == name).ToList());
            }
        }

        static async Task<T> Eventually<T>(Func<Task<T>> attempt, Func<T, bool> done)
        {
            // Gives up after ten seconds and returns the last value anyway, so the caller's
            // assertions report the failure.
            var until = DateTime.UtcNow.AddSeconds(10);
            while (true)
            {
                var value = await attempt();
                if (done(value) || DateTime.UtcNow > until) return value;
                await Task.Delay(20);
            }
        }

        [Fact]
        public async Task Announced_instance_is_kept_served_and_withdrawn_on_dispose()
        {
            var registry = new InMemoryRegistry();
            var logger = new ListLogger();
            using (var server = new LocalHttpServer(r =>
                (200, JsonConvert.SerializeObject(new AddReply { Sum = JsonConvert.DeserializeObject<AddRequest>(r.Body).A + 1, By = "announced" }))))
            {
                // A null id leaves the id to the registry; with a 30 ms interval, later announces
                // use the id it assigned.
                var keeper = new AnnouncementKeeper("adder", null, server.BaseUri, TimeSpan.FromMilliseconds(30), registry, logger);
                using (var proxy = new LoadBalancerProxy<AddRequest, AddReply>(await registry.GetServerSetOf("adder"), TimeSpan.FromSeconds(10), logger))
                {
                    Assert.Equal("announced", (await proxy.Apply(new AddRequest { A = 1 })).By);
                    // Waits for at least two announces under the assigned id, which shows renewals
                    // have run.
                    await Eventually(() => Task.FromResult(registry.Calls.Count(c => c == "announce:adder-1")), n => n >= 2);

                    keeper.Dispose();
                    var callsAtDispose = registry.Calls.ToArray();
                    // Dispose withdraws the instance, and the test expects that withdrawal to be
                    // the last registry call.
                    Assert.Equal("unannounce:adder-1", callsAtDispose.Last());
                    Assert.Equal("announce:null", callsAtDispose.First());
                    Assert.True(callsAtDispose.Count(c => c == "announce:adder-1") >= 2);

                    // the server set follows the registry: no instance left
                    var ex = await Eventually(() => Record.ExceptionAsync(() => proxy.Apply(new AddRequest())), e => e is NoServersAvailable);
                    Assert.IsType<NoServersAvailable>(ex);
                    await Task.Delay(100);
                    // No renewal may follow disposal.
                    Assert.Equal(callsAtDispose.Length, registry.Calls.Count);
                }
            }
        }

        /// <summary>
        /// Reading the rows: a null id starts with an announce without an id, and a failed first
        /// try is repeated. Renewals use the id the keeper holds. A failed renewal of a given id
        /// falls back to announcing without an id and then uses the generated one.
        /// </summary>
        [Theory]
        [InlineData(null, 0, "announce:null,announce:adder-1")]
        [InlineData(null, 1, "announce:null,announce:null,announce:adder-1")]
        [InlineData("given", 0, "announce:given,announce:given")]
        [InlineData("given", 1, "announce:given,announce:null,announce:adder-1")]
        public async Task Keeper_announces_by_its_rules(string id, int failures, string expectedStart)
        {
            var registry = new InMemoryRegistry { FailuresLeft = failures };
            var logger = new ListLogger();
            var expected = expectedStart.Split(',');
            using (new AnnouncementKeeper("adder", id, new Uri("http://127.0.0.1:9/"), TimeSpan.FromMilliseconds(30), registry, logger))
            {
                // The test expects nothing to be announced at construction when an id is given.
                if (id != null) Assert.Empty(registry.Calls);
                await Eventually(() => Task.FromResult(registry.Calls.Count), n => n >= expected.Length);
            }
            // Only the start of Calls is compared, since renewals continue until the keeper is
            // disposed.
            Assert.Equal(expected, registry.Calls.Take(expected.Length));
            // Failures are logged as errors, and the message differs depending on whether the
            // first try or a renewal failed.
            if (failures > 0) Assert.Contains(logger.Lines, l => l.StartsWith(id == null ? "E AnnouncementKeeper(first try)" : "E AnnouncementKeeper renewal failed"));
        }

        [Fact]
        public void Instances_group_into_one_server_set_per_service_name()
        {
            var instances = new[]
            {
                new ServiceInstance("1", "a", new Uri("http://127.0.0.1:1/"), new List<string>(), null),
                new ServiceInstance("2", "b", new Uri("http://127.0.0.1:2/"), new List<string>(), null),
                new ServiceInstance("3", "a", new Uri("http://127.0.0.1:3/"), new List<string>(), null),
            };

            // Grouping by service name keeps each group's addresses in input order, so "a" gets
            // ports 1 and 3.
            var sets = instances.ToServerSetCollection().ToDictionary(s => s.ServiceName);

            Assert.Equal(new[] { "a", "b" }, sets.Keys.OrderBy(k => k));
            Assert.Equal(new[] { new Uri("http://127.0.0.1:1/"), new Uri("http://127.0.0.1:3/") }, sets["a"].Addresses);
            Assert.Equal(3, instances.ToServerSet("all").Addresses.Count);
        }
    }
}
