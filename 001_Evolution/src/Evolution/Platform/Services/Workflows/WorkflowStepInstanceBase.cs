/*
 * Abstract base for workflow steps whose input is of type TStepInputType. Subclasses implement
 * Invoke and return one of three helper results: the workflow is complete, it continues to the
 * next step, or it errored.
 */
using System;
using System.Threading.Tasks;
namespace Evolution.Platform.Services.Workflows
{
    public abstract class WorkflowStepInstanceBase<TStepInputType> : IWorkflowStepInstance
    {
        /// <summary>
        /// Exposes the generic parameter so callers can learn the input type at runtime.
        /// </summary>
        public Type InputType { get { return typeof(TStepInputType); } }

        public abstract Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request);

        /// <summary>
        /// These helpers contain no await, so each returns an already completed task holding a new
        /// WorkflowStepResult.
        /// </summary>
        public async Task<WorkflowStepResult> WorkflowCompletedOk()
        {
            return new WorkflowStepResult { Result = WorkflowStepResultKind.Complete } ;
        }

        public async Task<WorkflowStepResult> ContinueNextStep()
        {
            return new WorkflowStepResult { Result = WorkflowStepResultKind.Continue };
        }

        public async Task<WorkflowStepResult> Failed(Exception error)
        {
            return new WorkflowStepResult {Result=WorkflowStepResultKind.Errored,Error=error };
        }


    }
}
