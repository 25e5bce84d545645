using System.Threading.Tasks;

namespace Evolution.Platform.Services.Workflows
{
    // Example of query user dto
    public class QueryUserDTO {
        public long UserId { get; set; }
    }

    public class GenericInputDTO {
        public long Id { get; set; }
        public string Content { get; set; }
    }


    // WF example -- early sketch, should not be used as reference.
    // Business service invocation wrapped thru WF step.
    // WF manager will invoke the Inkove method with proper data per workflow request 
    // as per the workflow's context data.
    public class QueryUserAction : WorkflowStepInstanceBase<QueryUserDTO>
    {
        /// <summary>
        /// UserId from the input is never read. The step always writes a fixed Reason and then
        /// moves on to the next step.
        /// </summary>
        public override  Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request)
        {
            // Reason is the only output field this step sets, and later steps see nothing else
            // from it.
            request.Output.Reason = @"I'm task 1";

            // this task is just putting data to next pipeline step
            return base.ContinueNextStep();

        }
    }
}
