using System;
using System.Threading.Tasks;

namespace Evolution.Platform.Services.Workflows
{
    /// <summary>
    /// Running means the step has not finished yet, as opposed to Completed or Failed.
    /// </summary>
    public enum WorkflowStepResultKind
    {
        Failed,
        Completed,
        Running,
        // kinds the 001 step handlers return: Ok, Continue and ContinueNextStep move on to the next step,
        // Complete ends the workflow, Errored fails it
        Ok,
        Continue,
        ContinueNextStep,
        Complete,
        Errored
    }

    public interface IWorkflowStepInstance
    {
        /// <summary>
        /// InputType is the type a step expects as input.
        /// </summary>
        Type InputType { get; }

        /// <summary>
        /// Each invocation returns a result wrapped in a task.
        /// </summary>
        Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request);
    }
}
