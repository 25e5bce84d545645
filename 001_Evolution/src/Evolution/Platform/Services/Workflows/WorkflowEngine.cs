/*
 * Runs a named workflow. Activate uses the definition it is given, or fetches one from the
 * repository. It then builds an instance whose generic argument is the definition's input type,
 * found by name through reflection, runs that instance on the request input and wraps the outcome.
 * Failures do not propagate; they come back as an unsuccessful result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Evolution.Platform.Core.Extensions;
using ZALTEVAN.Core.Logging;
using Evolution.Platform.Core.Metrics;

namespace Evolution.Platform.Services.Workflows
{
    public class WorkflowEngine
    {
        private IWorkflowStepFactory _factory;
        private ILogger _logger;

        private IMetrics _metrics;

        
        public IWorkflowRepository WorkFlowRepository { get; protected set; }

        public WorkflowEngine(IWorkflowRepository repo, IWorkflowStepFactory factory, ILogger logger, IMetrics metrics)
        {
            WorkFlowRepository = repo;
            _factory = factory;
            _logger = logger;
            _metrics = metrics;
        }
        
        /// <summary>
        /// The input type is known only as a string at run time, so the generic
        /// CreateTyped&lt;TInput&gt; is reached by name through reflection. That string has to stay
        /// in step with the method's name.
        /// </summary>
        protected Task<WorkflowInstanceBase> Create(WorkflowDefinition wf_definition)
        {
            var input_type = ByName(wf_definition.InputType);
            return (Task<WorkflowInstanceBase>)this.InvokeGenericMethod("CreateTyped", input_type, wf_definition);
        }

        /// <summary>
        /// Searches the loaded assemblies in reverse order and returns the first match, so a
        /// later-loaded assembly wins when two define the same full name. It returns null when no
        /// assembly has the type.
        /// </summary>
        public static Type ByName(string name)
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var assembly in assemblies.Reverse())
            {
                var tt = assembly.GetType(name);
                if (tt != null)
                {
                    return tt;
                }
            }
            var stringType = typeof(string).Assembly.GetType(name);
            return stringType;
        }

        public async Task<WorkflowInstanceBase> CreateTyped<TInput>(WorkflowDefinition wf_definition)
        {
            return await WorkflowInstance<TInput>.Create(wf_definition, _factory, _logger, _metrics);
        }

        /// <summary>
        /// A definition passed here skips the repository lookup by WorkflowName.
        /// </summary>
        public async Task<WorkflowRunResult> Activate(WorkflowRunRequest run_request, WorkflowDefinition definition = null)
        {
            try
            {
                var wf_name = run_request.WorkflowName;
                var wf_definition = definition ?? WorkFlowRepository.Get(wf_name);

                var wf_instance = await Create(wf_definition );
                var workflow_state = await wf_instance.Run(run_request.Input);
                return new WorkflowRunResult
                {
                    IsSuccessful = true,
                    Output = workflow_state
                };
            }
            catch(Exception ex)
            {
                _logger.Warning( string.Format("Workflow.Activate failed by error: {0}",ex.ToString()));
                return new WorkflowRunResult
                {
                    IsSuccessful = false,
                    Error = ex
                };
            }
        }
    }

   

    
    
}
