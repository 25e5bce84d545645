/*
 * Builds one workflow engine on the module's container, then exposes it through four named
 * services: activation goes to the engine, while register, get and list go straight to the
 * engine's repository. The three repository handlers close over the same repo reference, so get
 * and list read what register stored. Apply does no asynchronous work and returns an already
 * completed task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Evolution.Platform.Core;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;

namespace Evolution.Platform.Services.Workflows
{
    /// <summary>
    /// The workflow service of a worker module: builds the engine (in-memory catalog, the seven step
    /// handlers) on the module's container and registers it in the module's named-services catalog under
    /// the routes WorkflowServiceExtensions' clients call.
    /// </summary>
    public class WorkflowServiceBuilder : IDependencyBuilder
    {
        public Task<Nothing> Apply(IServiceHostContext context)
        {
            // Each step lambda receives the container as c and resolves its ILogger or
            // IClusterProvider from it whenever the builder invokes that lambda; the chain ends in
            // Build, which yields the engine used below.
            var engine = WorkflowBuilder.CreateWorkflow(context.Container)
                .UsingLogger("workflow")
                .UsingMetrics("workflow")
                .UseInMemoryCatalog()
                .RegisterStep("query-campaign", c => new QueryCampaignCommandHandler())
                .RegisterStep("query-user", c => new QueryUserAction())
                .RegisterStep("write-file", c => new WriteTextToFileCommandHandler(c.Resolve<ILogger>()))
                .RegisterStep("run-process", c => new RunProcessCommandHandler(c.Resolve<ILogger>()))
                .RegisterStep("run-cmd", c => new RunShellCommandHandler(c.Resolve<ILogger>()))
                .RegisterStep("http-get", c => new HttpGetContentCommandHandler(c.Resolve<ILogger>()))
                .RegisterStep("invoke-ws", c => new InvokeWebService(c.Resolve<IClusterProvider>(), c.Resolve<ILogger>()))
                .Build();
            // Read once so that the register, get and list handlers all share a single repository
            // reference.
            var repo = engine.WorkFlowRepository;
            var catalog = context.Container.Resolve<INamedServicesCatalog>();
            // Each registration supplies a factory (the outer lambda) that returns the request
            // handler; activation hands back the engine's own task.
            catalog.RegisterWithName<WorkflowRunRequest, WorkflowRunResult>(NamesOf_Services.Host_Cluster.ActivateWorkflow_Name, () => req => engine.Activate(req));
            catalog.RegisterWithName<RegisterWorkflowDefinition, Nothing>(NamesOf_Services.Host_Cluster.RegisterWorkflow_Name, () => req => { repo.RegisterWorkflowDefinition(req.WorkflowDefinition); return Task.FromResult(new Nothing()); });
            // An unregistered name makes repo.Get throw KeyNotFoundException inside the handler,
            // before any task is created.
            catalog.RegisterWithName<GetWorkflowDefinition, WorkflowDefinition>(NamesOf_Services.Host_Cluster.GetWorkflow_Name, () => req => Task.FromResult(repo.Get(req.Name)));
            // GetAll copies the values into a new list, so callers get a snapshot rather than a
            // live view.
            catalog.RegisterWithName<ListWorkflowDefinition, IEnumerable<WorkflowDefinition>>(NamesOf_Services.Host_Cluster.ListWorkflow_Name, () => req => Task.FromResult<IEnumerable<WorkflowDefinition>>(repo.GetAll()));
            return ZALTEVAN.Core.Tasks.FromResult();
        }

        /// <summary>
        /// Disposing the builder does not touch the engine or the catalog registrations.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
