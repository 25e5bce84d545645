using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Registry.SimpleRegistry;
using Evolution.Platform.Services;
using Evolution.Platform.Services.Workflows;
using JalveTix.Types.Platform.ServiceDiscovery;
using Newtonsoft.Json.Linq;
using Stubs.Servers;
using Xunit;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;

namespace Evolution.Tests.Workflows
{
    public class CampaignWorkflowInput
    {
        public long CampaignId { get; set; }
        public string Folder { get; set; }
        public string Url { get; set; }
    }

    public class WorkflowEngineTests : IDisposable
    {
        private readonly Container _ioc = new Container();
        private readonly List<ServiceInstance> _services = new List<ServiceInstance>();
        private readonly string _folder = Directory.CreateTempSubdirectory("wf").FullName;
        private readonly WorkflowEngine _engine;

        public WorkflowEngineTests()
        {
            _ioc.Register<ILogger>(new DummyLoggerAdapter());
            _ioc.Register<IMetrics>(new InProcessMetrics());
            _ioc.Register<IClusterProvider>(new ListedServices(_services));
            _engine = WorkflowBuilder.CreateWorkflow(_ioc)
                .UsingLogger("wf")
                .UsingMetrics("wf")
                .UseInMemoryCatalog()
                .RegisterStep("query-campaign", c => new QueryCampaignCommandHandler())
                .RegisterStep("query-user", c => new QueryUserAction())
                .RegisterStep("write-file", c => new WriteTextToFileCommandHandler(c.Resolve<ILogger>()))
                .RegisterStep("run-process", c => new RunProcessCommandHandler(c.Resolve<ILogger>()))
                .RegisterStep("run-cmd", c => new RunShellCommandHandler(c.Resolve<ILogger>()))
                .RegisterStep("http-get", c => new HttpGetContentCommandHandler(c.Resolve<ILogger>()))
                .RegisterStep("invoke-ws", c => new InvokeWebService(c.Resolve<IClusterProvider>(), c.Resolve<ILogger>()))
                .RegisterStep("finish", c => new CompletingStep())
                .Build();
        }

        public void Dispose()
        {
            _ioc.Dispose();
            Directory.Delete(_folder, true);
        }

        [Fact]
        public async Task Steps_run_in_order_passing_state_and_the_workflow_completes()
        {
            var result = await Run(new { CampaignId = 7, Folder = _folder },
                Step("query-campaign"),
                Step("write-file", "FileName", "{Folder}/out.txt", "Text", "{Reason} of campaign {CampaignId}"),
                Step("query-user"));

            Assert.True(result.IsSuccessful, result.Error?.ToString());
            Assert.Equal("I'm task 1 of campaign 7" + Environment.NewLine, File.ReadAllText(Path.Combine(_folder, "out.txt")));
            var state = (IDictionary<string, object>)result.Output;
            Assert.Equal(7L, state["CampaignId"]);
            Assert.Equal("I'm task 1", state["Reason"]);
        }

        [Fact]
        public async Task A_step_that_completes_the_workflow_ends_it_before_later_steps()
        {
            var result = await Run(new { Folder = _folder },
                Step("finish"),
                Step("write-file", "FileName", "{Folder}/after.txt", "Text", "x"));

            Assert.True(result.IsSuccessful, result.Error?.ToString());
            Assert.False(File.Exists(Path.Combine(_folder, "after.txt")));
        }

        [Theory]
        [InlineData("failing step")]
        [InlineData("unknown workflow")]
        [InlineData("unregistered step")]
        [InlineData("unknown input type")]
        [InlineData("unknown step parameter")]
        public async Task An_error_ends_the_workflow_errored_before_later_steps(string fault)
        {
            var after = Step("write-file", "FileName", "{Folder}/after.txt", "Text", "x");
            var input = new { Folder = _folder };
            WorkflowRunResult result;
            switch (fault)
            {
                case "unknown workflow":
                    result = await _engine.Activate(new WorkflowRunRequest { WorkflowName = "no-such-workflow", Input = input });
                    break;
                case "unknown input type":
                    result = await _engine.Activate(new WorkflowRunRequest { Input = input },
                        new WorkflowDefinition("wf", "No.Such.Input", after));
                    break;
                default:
                    var first = fault == "failing step" ? Step("write-file", "FileName", "{Folder}/missing/out.txt", "Text", "x")
                        : fault == "unregistered step" ? Step("no-such-step")
                        : Step("write-file", "NoSuchParameter", "x");
                    result = await Run(input, first, after);
                    break;
            }

            Assert.False(result.IsSuccessful);
            Assert.NotNull(result.Error);
            Assert.False(File.Exists(Path.Combine(_folder, "after.txt")));
        }

        [Theory]
        [InlineData("run-process", "echo", "hello {CampaignId}", null, "hello 7")]
        [InlineData("run-process", "cat", "", "typed {CampaignId}", "typed 7")]
        [InlineData("run-cmd", "echo", "$((6*7)) {CampaignId} | tr 4 x", null, "x2 7")]
        public async Task Process_and_shell_steps_return_the_command_output(string action, string cmd, string args, string stdin, string expected)
        {
            var result = await Run(new { CampaignId = 7 },
                Step(action, "Cmd", cmd, "Args", args, "Stdin", stdin, "Timeout", "3000", "CurrentDirectory", _folder));

            Assert.True(result.IsSuccessful, result.Error?.ToString());
            var state = (IDictionary<string, object>)result.Output;
            Assert.Contains(expected, (string)state["StdOut"]);
            Assert.Equal("process completed: cmd = " + cmd, state["Reason"]);
        }

        [Fact]
        public async Task Http_get_step_stores_status_and_content_of_the_page()
        {
            using (var server = Serve(body => "<p>page</p>"))
            {
                var result = await Run(new { Url = server.Prefixes.Single() }, Step("http-get", "Url", "{Url}"));

                Assert.True(result.IsSuccessful, result.Error?.ToString());
                var state = (IDictionary<string, object>)result.Output;
                Assert.Equal(HttpStatusCode.OK, state["Status"]);
                Assert.Equal("<p>page</p>", state["Content"]);
            }
        }

        [Fact]
        public async Task Invoke_web_service_step_posts_its_input_to_the_named_service()
        {
            using (var server = Serve(body => "{\"Got\":" + body + "}"))
            {
                _services.Add(new ServiceInstance { ServiceName = "quote", ServiceAddress = new Uri(server.Prefixes.Single()) });
                var result = await Run(new { CampaignId = 7 }, Step("invoke-ws", "ServiceName", "Quote", "Request", "{CampaignId}"));

                Assert.True(result.IsSuccessful, result.Error?.ToString());
                var got = (JObject)((JObject)((IDictionary<string, object>)result.Output)["Content"])["Got"];
                Assert.Equal("Quote", (string)got["ServiceName"]);
                Assert.Equal(7L, (long)got["Request"]);
            }
        }

        [Fact]
        public async Task Workflow_clients_reach_the_engine_and_its_repository_over_http()
        {
            const string cluster = "v1/cluster/workflows";
            var log = new DummyLoggerAdapter();
            using (var registry = (RegistryServer)new RegistryServer(FreePort()).Start())
            {
                // a host container serving the engine under the routes the clients name (no platform code registers them yet)
                var host_ioc = new Container();
                host_ioc.Register<ILogger>(log);
                host_ioc.Register<IClusterProvider>(new SimpleRegistryProvider(log, registry.Port, TimeSpan.FromSeconds(2)));
                host_ioc.UseNamedServicesCatalog(cluster);
                var catalog = host_ioc.Resolve<INamedServicesCatalog>();
                var repo = _engine.WorkFlowRepository;
                catalog.RegisterWithName<WorkflowRunRequest, WorkflowRunResult>("v1/wf/activate", () => req => _engine.Activate(req));
                catalog.RegisterWithName<RegisterWorkflowDefinition, Nothing>("v1/wf/register", () => req => { repo.RegisterWorkflowDefinition(req.WorkflowDefinition); return Task.FromResult(new Nothing()); });
                catalog.RegisterWithName<GetWorkflowDefinition, WorkflowDefinition>("v1/wf/get", () => req => Task.FromResult(repo.Get(req.Name)));
                catalog.RegisterWithName<ListWorkflowDefinition, IEnumerable<WorkflowDefinition>>("v1/wf/list", () => req => Task.FromResult<IEnumerable<WorkflowDefinition>>(repo.GetAll()));

                using (var host = new NamedServicesHttpHost(host_ioc, new Uri($"http://127.0.0.1:{FreePort()}/"), cluster))
                using (var clients = new NamedServiceClientFactory(cluster, log, new InProcessMetrics(), registry.Port, TimeSpan.FromSeconds(10)))
                {
                    await host.Start();
                    await clients.Initialize();

                    var definition = new WorkflowDefinition("remote-wf", typeof(CampaignWorkflowInput).FullName,
                        Step("query-campaign"), Step("write-file", "FileName", "{Folder}/remote.txt", "Text", "{Reason} {CampaignId}"));
                    await (await clients.GetRegisterWorkflowDefinitionService().FirstAsync()).Apply(new RegisterWorkflowDefinition(definition));
                    var got = await (await clients.GetWorkflowDefinitionsService().FirstAsync()).Apply(new GetWorkflowDefinition("remote-wf"));
                    Assert.Equal(new[] { "query-campaign", "write-file" }, got.Steps.Select(s => s.ActionName));
                    var listed = await (await clients.ListWorkflowDefinitionsService().FirstAsync()).Apply(new ListWorkflowDefinition());
                    Assert.Equal(new[] { "remote-wf" }, listed.Select(d => d.WorkflowName));

                    var activate = await clients.GetActivateWorkflowService().FirstAsync();
                    var run = await activate.Apply(new WorkflowRunRequest { WorkflowName = "remote-wf", Input = new { CampaignId = 3, Folder = _folder } });
                    Assert.True(run.IsSuccessful, run.Error?.ToString());
                    Assert.Equal("I'm task 1 3" + Environment.NewLine, File.ReadAllText(Path.Combine(_folder, "remote.txt")));
                    Assert.False((await activate.Apply(new WorkflowRunRequest { WorkflowName = "no-such-workflow", Input = new { } })).IsSuccessful);
                }
            }
        }

        private Task<WorkflowRunResult> Run(object input, params WorkflowStepDefinition[] steps)
        {
            _engine.WorkFlowRepository.RegisterWorkflowDefinition("wf", typeof(CampaignWorkflowInput), steps);
            return _engine.Activate(new WorkflowRunRequest { WorkflowName = "wf", Input = input });
        }

        // name/value pairs of the step's input selectors
        private static WorkflowStepDefinition Step(string action, params string[] selectors)
        {
            var list = new List<WorkflowInputSelector>();
            for (int i = 0; i < selectors.Length; i += 2)
            {
                list.Add(new WorkflowInputSelector(selectors[i], selectors[i + 1]));
            }
            return new WorkflowStepDefinition { ActionName = action, InputSelectors = list };
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // local HTTP server on 127.0.0.1 answering every request with reply(request body)
        private static HttpListener Serve(Func<string, string> reply)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{FreePort()}/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    var context = await listener.GetContextAsync();
                    var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    var bytes = Encoding.UTF8.GetBytes(reply(body));
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
            return listener;
        }

        private class CompletingStep : WorkflowStepInstanceBase<object>
        {
            public override Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request)
            {
                return WorkflowCompletedOk();
            }
        }

        // the registry the invoke-ws step looks the service up in: the services listed by the test
        private class ListedServices : IClusterProvider
        {
            private readonly IList<ServiceInstance> _list;
            public ListedServices(IList<ServiceInstance> list) { _list = list; }
            public Task<IList<ServiceInstance>> GetAllServices() { return Task.FromResult(_list); }
            public Task<ServerSet> GetServerSetOf(string serviceName) { throw new NotSupportedException(); }
            public Task<IAnnouncement> AnnounceServiceAsync(string serviceName, string serviceId, Uri uri, TimeSpan? check_interval) { throw new NotSupportedException(); }
            public Task<Nothing> UnannounceServiceAsync(string serviceId) { throw new NotSupportedException(); }
        }
    }
}
