/*
 * Tests WorkflowEngine, resolved from a Funq container that WorkflowServiceBuilder fills the way
 * the workflow module does. A definition lists steps by action name. The engine runs them in order
 * on one state dictionary built from the input, and returns that state or an error in
 * WorkflowRunResult. Run registers the steps as workflow "wf" with input type
 * CampaignWorkflowInput and activates it, and Step builds a step from name/value selector pairs.
 * The tests cover file, process, shell and HTTP steps, early completion, error paths, the sample
 * workflow, and a worker process served through a registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Evolution.Platform.Core;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Registry.SimpleRegistry;
using Evolution.Platform.Services;
using Evolution.Platform.Services.Workflows;
using Evolution.Tests.Core;
using Newtonsoft.Json.Linq;
using Evolution.Tests.Remote;
using static Evolution.Tests.Remote.Remote;
using Stubs.Servers;
using Xunit;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;

namespace Evolution.Tests.Workflows
{
    /// <summary>
    /// The definitions name this type as the input type. The anonymous inputs are matched to it by
    /// property name, so CampaignId 7 reaches the state as a long.
    /// </summary>
    public class CampaignWorkflowInput
    {
        public long CampaignId { get; set; }
        public string Folder { get; set; }
        public string Url { get; set; }
    }

    public class WorkflowEngineTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own container, engine
        /// and temp folder. Dispose removes both.
        /// </summary>
        private readonly Container _ioc = new Container();
        private readonly string _folder = Directory.CreateTempSubdirectory("wf").FullName;
        private readonly WorkflowEngine _engine;

        public WorkflowEngineTests()
        {
            // the engine and steps as the workflow module builds them, with no registry to look in
            var log = new DummyLoggerAdapter();
            _ioc.Register<ILogger>(log);
            _ioc.Register<IContextLogger>(log);
            _ioc.Register<IMetrics>(new InProcessMetrics());
            // IClusterProvider resolves to null.
            _ioc.Register<IClusterProvider>(c => null);
            _ioc.UseNamedServicesCatalog("wf");
            // Wait blocks because a constructor cannot await. The engine and the built-in steps
            // must be registered before Resolve.
            new WorkflowServiceBuilder().Apply(new ServiceHostContext(_ioc, null, null, null, null)).Wait();
            // Registers the extra "finish" action next to the built-in steps, so definitions can
            // name it.
            _ioc.Register<IWorkflowStepInstance>("finish", c => new CompletingStep());
            // Resolved once and shared by every call to Run in this test.
            _engine = _ioc.Resolve<WorkflowEngine>();
        }

        public void Dispose()
        {
            _ioc.Dispose();
            Directory.Delete(_folder, true);
        }

        [Fact]
        public async Task Steps_run_in_order_passing_state_and_the_workflow_completes()
        {
            // query-campaign puts Reason into the state. write-file then fills {Folder}, {Reason}
            // and {CampaignId} in its selectors from that state and writes the text followed by a
            // line break.
            var result = await Run(new { CampaignId = 7, Folder = _folder },
                Step("query-campaign"),
                Step("write-file", "FileName", "{Folder}/out.txt", "Text", "{Reason} of campaign {CampaignId}"),
                Step("query-user"));

            Assert.True(result.IsSuccessful, result.Error?.ToString());
            Assert.Equal("I'm task 1 of campaign 7" + Environment.NewLine, File.ReadAllText(Path.Combine(_folder, "out.txt")));
            var state = (IDictionary<string, object>)result.Output;
            // The input's int 7 is stored as a long.
            Assert.Equal(7L, state["CampaignId"]);
            Assert.Equal("I'm task 1", state["Reason"]);
        }

        [Fact]
        public async Task A_step_that_completes_the_workflow_ends_it_before_later_steps()
        {
            // "finish" completes the workflow, so write-file never runs and after.txt is not
            // created.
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
            // This later step would create after.txt. Its absence shows that no step ran after the
            // error.
            var after = Step("write-file", "FileName", "{Folder}/after.txt", "Text", "x");
            var input = new { Folder = _folder };
            WorkflowRunResult result;
            // The five faults are an unknown workflow name, an input type name that does not
            // resolve, a write into a folder that does not exist, an action with no registered
            // step, and a selector name that write-file does not take.
            switch (fault)
            {
                case "unknown workflow":
                    result = await _engine.Activate(new WorkflowRunRequest { WorkflowName = "no-such-workflow", Input = input });
                    break;
                case "unknown input type":
                    // This overload runs the given definition directly, without a name lookup in
                    // the repository.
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
            // Contains is used because StdOut may also hold a trailing line break.
            Assert.Contains(expected, (string)state["StdOut"]);
            Assert.Equal("process completed: cmd = " + cmd, state["Reason"]);
        }

        [Fact]
        public async Task Http_get_step_stores_status_and_content_of_the_page()
        {
            // The server answers every request with status 200 and a small HTML body.
            using (var server = new LocalHttpServer(req => (200, "<p>page</p>")))
            {
                var result = await Run(new { Url = server.BaseUri.ToString() }, Step("http-get", "Url", "{Url}"));

                Assert.True(result.IsSuccessful, result.Error?.ToString());
                var state = (IDictionary<string, object>)result.Output;
                // Status is stored as an HttpStatusCode value and Content as the body text.
                Assert.Equal(HttpStatusCode.OK, state["Status"]);
                Assert.Equal("<p>page</p>", state["Content"]);
            }
        }

        [Fact]
        public async Task A_definition_made_from_a_type_runs_and_its_file_format_keeps_its_steps()
        {
            // The definition takes its input type from a Type. Steps are added to it afterwards.
            var definition = new WorkflowDefinition("typed-wf", typeof(CampaignWorkflowInput));
            definition.Steps.Add(Step("query-campaign"));

            // Converting to the file format keeps the same steps.
            Assert.Equal(definition.Steps, new WorkflowDefinitionFileFormat(definition).Steps);
            var result = await _engine.Activate(new WorkflowRunRequest { Input = new { CampaignId = 7 } }, definition);
            Assert.True(result.IsSuccessful, result.Error?.ToString());
        }

        [Fact]
        public async Task The_sample_workflow_finds_its_first_step_and_runs_on_to_the_second()
        {
            // the sample's second step names a Windows program, so it errors here; its first step must run
            var ioc = new Container();
            var log = new Evolution.Tests.Platform.Hosting.RecordingLogger();
            ioc.Register<ILogger>(log);
            ioc.Register<IMetrics>(new InProcessMetrics());

            await Evolution.Platform.Services.Workflows.Test.Default(ioc);

            // The line for step 1 shows that the sample's first step began.
            Assert.Contains(log.Lines, l => l.EndsWith("step 1 (run-cmd) starts"));
        }

        [Fact]
        public async Task The_workflow_module_serves_the_workflow_clients_through_the_registry()
        {
            const string cluster = "v1/cluster/workflows";
            var log = new RemoteLogger();
            var module = Directory.CreateTempSubdirectory("wf-module").FullName;
            // The registry gets a free port, and the quote server wraps the request body it
            // receives as {"Got": body}.
            using (var registry = (RegistryServer)new RegistryServer(FreePort()).Start())
            using (var quote = new LocalHttpServer(req => (200, "{\"Got\":" + req.Body + "}")))
            {
                // the shipped module on this test's registry and a free port
                var descriptor = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "modules", "workflows", "workflows.json")));
                // The module descriptor is pointed at this test's registry and at a free base URI.
                descriptor["RegistryConnectionString"] = $"http://localhost:{registry.Port}";
                descriptor["BaseUri"] = $"http://127.0.0.1:{FreePort()}/";
                File.WriteAllText(Path.Combine(module, "workflows.json"), descriptor.ToString());
                // The step asks for "Quote" while the service is announced as "quote", and the run
                // is still expected to succeed.
                RegistryAnnouncer.Announce(registry.Port, "quote", quote.BaseUri);
                // Starts the worker process with the module folder and the "workflows" config. Its
                // output goes to the log, and the finally block kills it.
                var worker = StartWorker(module, "workflows", log);
                try
                {
                    var provider = new SimpleRegistryProvider(log, registry.Port, TimeSpan.FromSeconds(5));
                    // Allows up to 60 s for the worker to start and announce the cluster. .Result
                    // blocks inside the polling condition.
                    Eventually(() => provider.GetAllServices().Result.Any(s => s.ServiceName == cluster), 60, "workflow module announced");
                    using (var clients = new NamedServiceClientFactory(cluster, log, new InProcessMetrics(), registry.Port, TimeSpan.FromSeconds(10)))
                    {
                        // Initialize runs before any service getter is called.
                        await clients.Initialize();

                        var definition = new WorkflowDefinition("remote-wf", typeof(UpdateUserWorkflowInput).FullName, Step("invoke-ws", "ServiceName", "Quote", "Request", "{UserId}"));
                        // Each getter returns an observable. FirstAsync takes the first client,
                        // whose Apply sends the request.
                        await (await clients.GetRegisterWorkflowDefinitionService().FirstAsync()).Apply(new RegisterWorkflowDefinition(definition));
                        var listed = await (await clients.ListWorkflowDefinitionsService().FirstAsync()).Apply(new ListWorkflowDefinition());
                        Assert.Equal(new[] { "remote-wf" }, listed.Select(d => d.WorkflowName));
                        var got = await (await clients.GetWorkflowDefinitionsService().FirstAsync()).Apply(new GetWorkflowDefinition("remote-wf"));
                        Assert.Equal("invoke-ws", got.Steps.Single().ActionName);

                        var run = await (await clients.GetActivateWorkflowService().FirstAsync()).Apply(new WorkflowRunRequest { WorkflowName = "remote-wf", Input = new { UserId = 3 } });
                        Assert.True(run.IsSuccessful, run.Error?.ToString());
                        // invoke-ws sends {UserId}, that is 3, as the body. The quote reply
                        // {"Got":3} comes back as a JObject in Output.
                        Assert.Equal(3L, (long)((JObject)run.Output)["Content"]["Got"]);

                        // JSON text as the Request reaches the module's own v1/wf/get as a GetWorkflowDefinition
                        definition = new WorkflowDefinition("get-wf", typeof(UpdateUserWorkflowInput).FullName, Step("invoke-ws", "ServiceName", "v1/wf/get", "Request", "{\"Name\": \"{ModelName}\"}"));
                        await (await clients.GetRegisterWorkflowDefinitionService().FirstAsync()).Apply(new RegisterWorkflowDefinition(definition));
                        run = await (await clients.GetActivateWorkflowService().FirstAsync()).Apply(new WorkflowRunRequest { WorkflowName = "get-wf", Input = new { UserId = 3, ModelName = "remote-wf" } });
                        Assert.True(run.IsSuccessful, run.Error?.ToString());
                        // The reply is the stored definition of remote-wf, whose first step is
                        // invoke-ws.
                        Assert.Equal("invoke-ws", (string)((JObject)run.Output)["Content"]["Steps"][0]["ActionName"]);
                    }
                }
                finally
                {
                    // Killing the worker in finally stops it even when an assert has failed.
                    worker.Kill();
                    Directory.Delete(module, true);
                }
            }
        }

        private Task<WorkflowRunResult> Run(object input, params WorkflowStepDefinition[] steps)
        {
            // Registers "wf" again on every call, so each test runs only the steps it passes in.
            _engine.WorkFlowRepository.RegisterWorkflowDefinition("wf", typeof(CampaignWorkflowInput), steps);
            return _engine.Activate(new WorkflowRunRequest { WorkflowName = "wf", Input = input });
        }

        // name/value pairs of the step's input selectors
        private static WorkflowStepDefinition Step(string action, params string[] selectors)
        {
            var list = new List<WorkflowInputSelector>();
            // Selectors come in pairs: an even index holds the name and the next index holds its
            // value.
            for (int i = 0; i < selectors.Length; i += 2)
            {
                list.Add(new WorkflowInputSelector(selectors[i], selectors[i + 1]));
            }
            return new WorkflowStepDefinition { ActionName = action, InputSelectors = list };
        }

        /// <summary>
        /// Ends the workflow successfully at once, without reading or changing the state.
        /// </summary>
        private class CompletingStep : WorkflowStepInstanceBase<object>
        {
            public override Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request)
            {
                return WorkflowCompletedOk();
            }
        }
    }
}
