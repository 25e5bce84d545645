using System;
using System.Threading.Tasks;
using Evolution.Platform.Core.Extensions;
using ZALTEVAN.Core.Logging;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Services.Workflows;

namespace Evolution.Platform.Services.Workflows
{
	/// <summary>
	/// workflow instance factory
	/// creates a wf instance based in definition and its input type name
	/// </summary>
    public class WorkflowInstanceFactory
    {
        protected WorkflowDefinition _definition;
        protected IWorkflowStepFactory _factory;
        protected ILogger _logger;

        protected IMetrics _metrics;

        public static async Task<WorkflowInstanceBase> Create(WorkflowDefinition definition, IWorkflowStepFactory factory, ILogger logger, IMetrics metrics)
        {
            var inst = new WorkflowInstanceFactory(definition, factory, logger,metrics);
            // Looks the type up by its full name among the loaded assemblies (reflection-only loading is
            // not supported on this runtime).
            var input_type = WorkflowEngine.ByName(definition.InputType);
            return (WorkflowInstanceBase)(inst.InvokeGenericMethod("Create", input_type));
        }

        public WorkflowInstance<TWorkflowInputType> Create<TWorkflowInputType>()
        {
            var res = WorkflowInstance<TWorkflowInputType>.Create(_definition, _factory, _logger, _metrics);
            // Blocks on the async creation to return a typed instance synchronously.
            return res.Result;
        }

        public WorkflowInstanceFactory(WorkflowDefinition definition, IWorkflowStepFactory factory, ILogger logger, IMetrics metrics)
        {
            _definition = definition;
            _factory = factory;
            _logger = logger;
            _metrics = metrics;
        }
    }


    /// <summary>
    /// Non-generic base so callers can run an instance whose input type is known only at run time.
    /// </summary>
    public abstract class WorkflowInstanceBase
    {
        protected WorkflowDefinition _definition;
        protected IWorkflowStepFactory _factory;
        protected ILogger _logger;

        protected IMetrics _metrics;

        //.    there is no clean way of defining open generic type non generic interfaces in C#  
        public abstract Task<object> Run(object input_value);
    
        public WorkflowInstanceBase(WorkflowDefinition definition, IWorkflowStepFactory factory, ILogger logger, IMetrics metrics)
        {
            _definition = definition;
            _factory = factory;
            _logger = logger;
            _metrics = metrics;
        }
    }

}
