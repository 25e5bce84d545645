using System.Threading.Tasks;

namespace Evolution.Platform.Services.Workflows
{
    // Pseudo WF step query campaign command
    public class QueryCampaignCommand 
    {
        public long CampaignId { get; set; }
    }

    // QueryCampaignCommandHandler steps represent the business transitions
    public class QueryCampaignCommandHandler : WorkflowStepInstanceBase<QueryCampaignCommand> {
        /// <summary>
        /// Always succeeds and sets only a fixed Reason. CampaignId from the input is never read.
        /// </summary>
        public override Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request)
        {
            // The same text is used in QueryUserAction, so Reason alone cannot tell which step
            // produced the output.
            request.Output.Reason = @"I'm task 1";

            // QueryCampaignCommandHandler has only  1  transition forward, so we use the self-generated
            // 'ContinueNextStep' to tell the workflow manager to fireup next step
            return base.ContinueNextStep();
        }
    }
}
