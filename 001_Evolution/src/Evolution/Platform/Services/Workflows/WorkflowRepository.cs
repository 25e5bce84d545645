using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;

namespace Evolution.Platform.Services.Workflows
{
    /// <summary>
    /// In-memory catalog of workflow definitions, by workflow name; registering a name again replaces its definition.
    /// </summary>
    public class WorkflowRepository : IWorkflowRepository
    {
        private readonly ConcurrentDictionary<string, WorkflowDefinition> _definitions = new ConcurrentDictionary<string, WorkflowDefinition>();

        // the steps of a definition are created from it when an instance is created (WorkflowInstance.Create),
        // not when the definition is registered
        private IWorkflowStepFactory _factory;

        public WorkflowRepository(IWorkflowStepFactory factory)
        {
            _factory = factory;
        }

        public IObservable<WorkflowDefinition> Init()
        {
            return GetAll().ToObservable();
        }

        /// <summary>
        /// Throws KeyNotFoundException for a name that was never registered.
        /// </summary>
        public WorkflowDefinition Get(string wf_name)
        {
            return _definitions[wf_name];
        }

        public IList<WorkflowDefinition> GetAll()
        {
            return _definitions.Values.ToList();
        }

        /// <summary>
        /// The input type is stored by its full name, the name WorkflowEngine.ByName finds it by.
        /// </summary>
        public void RegisterWorkflowDefinition(string workflow_name, Type input_type, List<WorkflowStepDefinition> steps)
        {
            RegisterWorkflowDefinition(new WorkflowDefinition(workflow_name, input_type.FullName, steps.ToArray()));
        }

        public void RegisterWorkflowDefinition(string workflow_name, Type input_type, params WorkflowStepDefinition[] steps)
        {
            RegisterWorkflowDefinition(workflow_name, input_type, steps.ToList());
        }

        public void RegisterWorkflowDefinition(WorkflowDefinition definition)
        {
            _definitions[definition.WorkflowName] = definition;
        }

        public void Dispose()
        {
            _definitions.Clear();
        }
    }
}
