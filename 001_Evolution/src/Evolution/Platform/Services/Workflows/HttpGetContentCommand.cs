using System;
using System.Linq;
using System.Threading.Tasks;
using Evolution.Platform.Services.Workflows;

namespace Evolution.Platform.Services.Workflows
{
    // WF example -- can be anything as long the data to be used by the step is here
    public class HttpGetContentCommand
    {
        public string Url { get; set; }
    }

    public class HttpGetContentCommandHandler : WorkflowStepInstanceBase<HttpGetContentCommand>
    {
        System.Net.Http.HttpClient _http;
        ZALTEVAN.Core.Logging.ILogger   _logger;

        public HttpGetContentCommandHandler(ZALTEVAN.Core.Logging.ILogger logger)
        {
            _logger = logger;
            // One HttpClient serves every call this handler makes, so repeated steps reuse it
            // instead of opening a new client each time.
            _http   = new System.Net.Http.HttpClient();
        }


        public async override Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request)
        {
            // get the url from the input
            string url = request.Input.Url; 

            // goet the data
            var response = await _http.GetAsync(url);

            // store result in step runtime context
            request.Output.Status  = response.StatusCode;
            // The whole body is read into a string, so a large response is held fully in memory.
            request.Output.Content = await response.Content.ReadAsStringAsync();

            // HttpGetContentCommand has only  1  transition forward, so we use the self-generated
            // 'ContinueNextStep' to tell the workflow manager to fireup next step
            return new WorkflowStepResult { Result = WorkflowStepResultKind.ContinueNextStep };
        }
    }
}
