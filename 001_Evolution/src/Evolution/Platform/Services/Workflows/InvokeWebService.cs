/*
 * Calls a web service by name as a workflow step. It loads all services from the cluster registry
 * and posts the input request to the first instance whose name matches. It then stores the
 * response in the step output, traces the request and response, and continues to the next step.
 */
using ZALTEVAN.Core.Http;
using ZALTEVAN.Core.Logging;
using Minimod.PrettyPrint;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Evolution.Platform.Services.Workflows
{
    public class InvokeWebService : WorkflowStepInstanceBase<InvokeWebServiceByName>
    {
        private ILogger _logger;
        private ZALTEVAN.Core.ServiceDiscovery.IClusterProvider _registry;
        private Minimod.PrettyPrint.PrettyPrintMinimod.Settings settings;
        public InvokeWebService(
            ZALTEVAN.Core.ServiceDiscovery.IClusterProvider registry,
            ILogger logger
        )
        {
            this._logger = logger;
            this._registry = registry;

            // Single-line output with null members left out keeps both trace messages compact.
            settings = new PrettyPrintMinimod.Settings();
            settings.PreferMultiline(false);
            settings.OmitNullMembers(true);
        }

        public override async Task<WorkflowStepResult> Invoke(WorkflowStepRunRequest request)
        {
            // Both sides are lowercased, so matching ignores case: "Orders" matches a registered
            // "orders".
            string service_name = request.Input.ServiceName.ToLower();
            object req = request.Input.Request;
            this._logger.Trace("InvokeWebService workflow step, service name: {0}, request: {1}", service_name, req.PrettyPrint(this.settings));
            var v = await this._registry.GetAllServices();
            var filtered = v.Where(svc => svc.ServiceName.ToLower() == service_name);

            foreach (var svc in filtered)
            {
                var restClient = new RestClient(svc.ServiceAddress, request.Input.Timeout, _logger);
                // Posts the Request to the instance's base address.
                var result = await restClient.PostAsync<dynamic, dynamic>("", req);
                request.Output.Content = result;
                // Only the first matching instance is called; with no match, Output.Content keeps
                // its prior value and the step still continues.
                break;
            }

            this._logger.Trace(string.Format("InvokeWebService workflow step, \r\nservice name: {0}\r\n     request: {1}\r\n    response: {2}", service_name, req.PrettyPrint(this.settings), PrettyPrintMinimod.PrettyPrint(request.Output, this.settings)));
            return await this.ContinueNextStep();
        }
    }
}
