/*
 * Runs the worker program as a child process on a temporary module folder. Its module.json names
 * the cluster, the registry URL and the base URI. The test checks the worker as a client sees it:
 * announced in the registry, answering status, and dispatching through the cluster endpoint. It
 * then sends SIGINT or SIGTERM with kill and expects the worker to exit and withdraw its
 * announcement. The finally block kills a worker still running and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Registry.SimpleRegistry;
using Evolution.Platform.Services;
using Evolution.Queues.V1;
using Stubs.Servers;
using ZALTEVAN.Core;
using Xunit;

namespace Evolution.Tests.Remote
{
    public class WorkerServingTests
    {
        [Theory]
        [InlineData("INT")]
        [InlineData("TERM")]
        public async Task Worker_serves_its_catalog_at_BaseUri_announces_it_and_unannounces_on_stop(string signal)
        {
            var log = new RemoteLogger();
            // A Guid-named folder per run keeps the two theory cases from sharing a module file.
            var module = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), $"module-{Guid.NewGuid():N}"));
            using (var registry = (RegistryServer)new RegistryServer(Remote.FreePort()).Start())
            {
                var base_uri = new Uri($"http://127.0.0.1:{Remote.FreePort()}/");
                // Doubled quotes and braces are escapes in the interpolated verbatim string;
                // Services is an empty array, so the worker's catalog serves nothing.
                File.WriteAllText(Path.Combine(module.FullName, "module.json"),
                    $@"{{""ModuleName"":""v1/cluster/worker"",""RegistryConnectionString"":""http://localhost:{registry.Port}"",""BaseUri"":""{base_uri}"",""Services"":[]}}");
                var worker = Remote.StartWorker(module.FullName, "module", log);
                try
                {
                    var provider = new SimpleRegistryProvider(log, registry.Port, TimeSpan.FromSeconds(5));
                    // Startup takes time, so the registry is polled for up to 30 seconds; .Result
                    // blocks because Eventually takes a synchronous predicate.
                    Remote.Eventually(() => provider.GetAllServices().Result.Any(s => s.ServiceName == "v1/cluster/worker"), 30, "worker announced");
                    Assert.Equal(new Uri(base_uri, "v1/cluster/worker/namedservice"), (await provider.GetServiceInstancesAsync("v1/cluster/worker")).Single().ServiceAddress);

                    using (var http = new HttpClient(new HttpClientHandler { UseProxy = false }))
                        Assert.Equal(200, (int)(await http.GetAsync(new Uri(base_uri, "status"))).StatusCode);

                    // The dispatcher answers through the cluster endpoint; this module's catalog is empty.
                    var factory = new NamedServiceClientFactory("v1/cluster/worker", log, new InProcessMetrics(), registry.Port, TimeSpan.FromSeconds(10));
                    await factory.Initialize();
                    var proxy = await factory.CreateServiceProxy<QueryQueueRequestDTO, QueueInfoResponse>("v1/queues/GetQueueInfo");
                    var error = await Assert.ThrowsAnyAsync<Exception>(() => proxy.Apply(new QueryQueueRequestDTO()));
                    Assert.Contains("does not contain service v1/queues/GetQueueInfo", error.GetOriginalException().Message);

                    // Ctrl-C or SIGTERM: the worker stops serving and unannounces.
                    Process.Start("kill", $"-{signal} {worker.Id}").WaitForExit();
                    // WaitForExit returns false after 20 seconds if the worker has not stopped,
                    // and the message names the signal sent.
                    Assert.True(worker.WaitForExit(20000), "worker stops on SIG" + signal);
                    Assert.Empty(await provider.GetAllServices());
                }
                finally
                {
                    // Reached on success and on failure, so a worker left running does not outlive
                    // the test.
                    if (!worker.HasExited)
                        worker.Kill();
                    module.Delete(true);
                }
            }
        }
    }
}
