/*
 * Asynchronously builds a runnable workflow step from its definition.
 */
using System.Threading.Tasks;

namespace Evolution.Platform.Services.Workflows
{
    public interface IWorkflowStepFactory
    {
        Task<IWorkflowStepInstance> Create(WorkflowStepDefinition definition);
    }
}
