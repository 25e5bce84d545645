/*
 * Adapts the Funq container to IWorkflowStepFactory, so workflow steps come from the container
 * rather than being constructed directly.
 */
using Evolution.Platform.Core.IoC.Funq;
using System.Threading.Tasks;

namespace Evolution.Platform.Services.Workflows
{
    public class WorkflowStepFactoryAdapter : IWorkflowStepFactory
    {
        private Container _container;
        public WorkflowStepFactoryAdapter(Container container)
        {
            _container = container;
        }
        public async Task<IWorkflowStepInstance> Create(WorkflowStepDefinition definition)
        {
            // The implementation must be registered under the step's ActionName. With no await,
            // the result is an already completed task.
            var step = _container.ResolveNamed<IWorkflowStepInstance>(definition.ActionName);
            return step;
        }
    }
}
