/*
 * Runs three registry providers through the same calls: GetServerSetOf, GetAllServices,
 * AnnounceServiceAsync and UnannounceServiceAsync. The providers are a JSON file, a SimpleRegistry
 * HTTP server and a Consul agent. The file test seeds a temp file and builds fresh providers over
 * it, which proves that each change is written to the file. The HTTP tests start RegistryServer or
 * ConsulAgentServer on a port from Remote.FreePort and dispose it through using. Each provider is
 * also checked on its failure path: an unknown id, a missing server or a malformed file.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Evolution.Platform.Registry.Consul;
using Evolution.Platform.Registry.FileStorageProvider;
using Evolution.Platform.Registry.SimpleRegistry;
using Newtonsoft.Json.Linq;
using Stubs.Servers;
using ZALTEVAN.Core;
using Xunit;

namespace Evolution.Tests.Remote
{
    public class RegistryProvidersTests
    {
        [Fact]
        public async Task FileStorage_reads_announces_and_unannounces_through_the_file()
        {
            // A unique name for each run keeps runs from sharing the file. The finally block
            // deletes it.
            var file = Path.Combine(Path.GetTempPath(), $"registry-{Guid.NewGuid():N}.json");
            // Seeds two instances, a1 and b1, each under its own service name.
            File.WriteAllText(file, @"{""ServiceInstanceCollection"":[
                {""ServiceID"":""a1"",""ServiceName"":""v1/orders"",""ServiceAddress"":""http://127.0.0.1:9001/v1/orders"",""ServiceTags"":[]},
                {""ServiceID"":""b1"",""ServiceName"":""v1/users"",""ServiceAddress"":""http://127.0.0.1:9002/v1/users"",""ServiceTags"":[]}]}");
            try
            {
                var log = new RemoteLogger();
                var provider = new FileStorageRegistryProvider(file, log);

                // The lookup uses different capitalisation from the file, so service names match
                // ignoring case. Only a1's address comes back.
                var set = await provider.GetServerSetOf("V1/Orders");
                Assert.Equal(new[] { new Uri("http://127.0.0.1:9001/v1/orders") }, set.Addresses);
                // GetAllServices lists the instances in the order the file holds them.
                Assert.Equal(new[] { "a1", "b1" }, (await provider.GetAllServices()).Select(s => s.ServiceID));

                // A null id makes the provider generate one, which is checked to be non-empty.
                var ann = await provider.AnnounceServiceAsync("v1/orders", null, new Uri("http://127.0.0.1:9003/v1/orders"), null);
                Assert.False(string.IsNullOrEmpty(ann.ServiceInstance.ServiceID));
                // A new provider over the same file already sees the announcement, so the announce
                // call has written the file by the time it completes.
                var reread = new FileStorageRegistryProvider(file, log);
                Assert.Equal(2, (await reread.GetServerSetOf("v1/orders")).Addresses.Count);

                await provider.UnannounceServiceAsync("a1");
                reread = new FileStorageRegistryProvider(file, log);
                // After a1 is removed, b1 comes first and the announced instance follows it.
                Assert.Equal(new[] { "b1", ann.ServiceInstance.ServiceID }, (await reread.GetAllServices()).Select(s => s.ServiceID));

                // Unannouncing an id the file no longer holds throws KeyNotFoundException.
                await Assert.ThrowsAsync<System.Collections.Generic.KeyNotFoundException>(() => provider.UnannounceServiceAsync("a1"));

                // an empty file is an empty registry; a file that is not JSON is refused, and kept
                File.WriteAllText(file, "");
                // An empty file loads as a registry with no services.
                Assert.Empty(await new FileStorageRegistryProvider(file, log).GetAllServices());
                File.WriteAllText(file, "{\"ServiceInstanceCollection\": [");
                // Truncated JSON makes the constructor throw InvalidDataException.
                Assert.Throws<InvalidDataException>(() => new FileStorageRegistryProvider(file, log));
                // The refused file is left exactly as written.
                Assert.Equal("{\"ServiceInstanceCollection\": [", File.ReadAllText(file));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public async Task SimpleRegistry_gets_lists_announces_and_the_server_set_follows()
        {
            var log = new RemoteLogger();
            // Start returns the server under a wider type, hence the cast. The using block stops
            // the server at the end.
            using (var registry = (RegistryServer)new RegistryServer(Remote.FreePort()).Start())
            {
                // The timeout is also the polling period of a server set with known instances.
                var provider = new SimpleRegistryProvider(log, registry.Port, TimeSpan.FromSeconds(3));
                // Announces with a one-minute TTL and a null id, so the registry assigns the id.
                var a = await provider.AnnounceServiceAsync("v1/orders", null, new Uri("http://127.0.0.1:9001/v1/orders"), TimeSpan.FromMinutes(1));
                var idA = a.ServiceInstance.ServiceID;
                Assert.False(string.IsNullOrEmpty(idA));

                // The server set changes after it is returned. The checks on it therefore poll
                // with Eventually (every 100 ms, up to 15 s by default) instead of asserting at
                // once.
                var set = await provider.GetServerSetOf("v1/orders");
                Remote.Eventually(() => set.ServiceInstances.Select(s => s.ServiceID).SequenceEqual(new[] { idA }), what: "first instance");

                var b = await provider.AnnounceServiceAsync("v1/orders", null, new Uri("http://127.0.0.1:9002/v1/orders"), null);
                // The users instance has the explicit id "u-1". It must not appear in the orders
                // set, which is why the next check expects exactly 2 instances.
                await provider.AnnounceServiceAsync("v1/users", "u-1", new Uri("http://127.0.0.1:9003/v1/users"), null);
                Remote.Eventually(() => set.ServiceInstances.Count == 2, what: "second instance in the set");

                Assert.Equal(2, (await provider.GetServiceInstancesAsync("v1/orders")).Count);
                // Three instances in all: two orders instances and one users instance.
                Assert.Equal(3, (await provider.GetAllServices()).Count);

                await provider.UnannounceServiceAsync(idA);
                // After idA is unannounced, only the second orders instance remains in the set.
                Remote.Eventually(() => set.ServiceInstances.Select(s => s.ServiceID).SequenceEqual(new[] { b.ServiceInstance.ServiceID }), what: "unannounced instance gone");

                // An id the registry does not hold is answered 404.
                await Assert.ThrowsAsync<ItemNotFoundServiceException>(() => provider.UnannounceServiceAsync(idA));
                // The set is disposed inside the using block, while the registry is still running.
                set.Dispose();
            }
        }

        [Fact]
        public async Task SimpleRegistry_down_faults_the_lookup()
        {
            // Nothing listens on the free port, so the lookup fails with HttpRequestException and
            // not with a provider-level exception.
            var provider = new SimpleRegistryProvider(new RemoteLogger(), Remote.FreePort(), TimeSpan.FromSeconds(5));
            await Assert.ThrowsAsync<HttpRequestException>(() => provider.GetAllServices());
        }

        [Fact]
        public async Task Consul_registers_finds_lists_and_deregisters_through_the_agent()
        {
            var log = new RemoteLogger();
            // Starts a Consul agent server on a free port for this test only.
            using (var agent = (ConsulAgentServer)new ConsulAgentServer(Remote.FreePort()).Start())
            {
                var provider = new ConsulProvider(log, agent.Port);
                // The id is left null, so the agent registration supplies one.
                var ann = await provider.AnnounceServiceAsync("v1/orders", null, new Uri("http://127.0.0.1:9001/"), null);
                var id = ann.ServiceInstance.ServiceID;
                Assert.False(string.IsNullOrEmpty(id));

                // The announcement completes once the agent holds the registration.
                var instance = (await provider.GetServerSetOf("v1/orders")).ServiceInstances.Single();
                Assert.Equal(id, instance.ServiceID);
                Assert.Equal("v1/orders", instance.ServiceName);
                // The stored address uses the machine's host name in place of the address given in
                // the announcement, and keeps port 9001.
                Assert.Equal(new Uri($"http://{System.Net.Dns.GetHostName()}:9001"), instance.ServiceAddress);

                // The agent lists only this registration.
                Assert.Equal(new[] { id }, (await provider.GetAllServices()).Select(s => s.ServiceID));

                await provider.UnannounceServiceAsync(id);
                // After deregistration, both the server set and the full list are empty.
                Assert.Empty((await provider.GetServerSetOf("v1/orders")).ServiceInstances);
                Assert.Empty(await provider.GetAllServices());

                // The agent answers 404 for an unknown id.
                await Assert.ThrowsAsync<HttpRequestException>(() => provider.UnannounceServiceAsync(id));
            }

            // With no agent, the announcement fails.
            await Assert.ThrowsAsync<HttpRequestException>(() => new ConsulProvider(log, Remote.FreePort()).AnnounceServiceAsync("v1/orders", null, new Uri("http://127.0.0.1:9001/"), null));
        }
    }
}
