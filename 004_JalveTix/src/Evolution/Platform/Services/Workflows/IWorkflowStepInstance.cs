/*
 * A workflow step reports the input type it expects and runs asynchronously to a result.
 */
using System;
using System.Threading.Tasks;

namespace Evolution.Platform.Services.Workflows
{
    public enum WorkflowStepResultKind
    {
        /// <summary>
        /// Failed is the first member, so 0 and default(WorkflowStepResultKind) mean Failed, and
        /// also Errored, which is an alias for it.
        /// </summary>
        Failed,
        Completed,
        Running,
        Ok,
        Continue,
        // Names the platform's steps use for the kinds above.
        ContinueNextStep = Continue,
        Complete = Completed,
        Errored = Failed
    }

    public interface IWorkflowStepInstance
    {
        Type InputType { get; }

        Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request);
    }
}
