using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using ZALTEVAN.Core.ServiceDiscovery;

using Newtonsoft.Json;
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Evolution.Platform.Services
{
    /// <summary>
    /// provides for dispatching a named service request to a service that is hosted and mapped in
    /// the named service catalog
    /// </summary>
    public class NamedServiceDispatcherService: INamedServiceDispatcher
    {
        INamedServicesCatalog           _catalog;
        ILogger                         _logger;

        public NamedServiceDispatcherService(INamedServicesCatalog catalog, ILogger logger)
        {
            _catalog = catalog;
            _logger = logger;
        }

        /// <summary>
        /// Invokes a named service request, using the named service catalog and a named service command
        /// generator. The request and response objects are both converted as json objects, so that action serializion
        /// across the wire can be supported.
        /// </summary>
        /// <param name="invoke_command">the named service details, which has the name of the service to resolve and the request json</param>
        /// <returns>wrapped response or error bound to 500 http error</returns>
        public async Task<InvokeNamedServiceResult> InvokeActionCommand(InvokeNamedServiceRequest invoke_command)
        {                        
            using (var guard = _logger.CreateGuard("NamedServiceDispatcherService.InvokeActionCommand"))
            {
                guard.Info($"NamedServiceDispatcherService: InvokeActionCommand to serviceName [{invoke_command.ServiceName}], request: {invoke_command.Request}, correlationId: {invoke_command.CorrelationId}");
                
                // The catalog lookup runs before the null check, so an unknown service name fails
                // before the request is checked.
                var named_svc_factory = await _catalog.Get(invoke_command.ServiceName);

                // A null request is rejected after the guard's Info line.
                object data_obj = invoke_command.Request;
                if (data_obj == null)
                {
                    var msg = "InvokeNamedServiceRequest InvokeAction with a null request";
                    guard.Warning(msg);
                    throw new ArgumentNullException(msg);
                }
                // A JSON round trip turns the wire-level object (often a JObject) into the
                // catalog's declared InputType. For example, {"FirstName":"Fred"} becomes an
                // instance of that input type.
                var data_as_json = JsonConvert.SerializeObject(data_obj);
                var dataObj = string.IsNullOrEmpty(data_as_json) ? null : JsonConvert.DeserializeObject(data_as_json, named_svc_factory.InputType);
                guard.Info("data as json: {0}", string.IsNullOrEmpty(data_as_json) ? "(null or empty)" : data_as_json); 

                // The input "null" serialises and deserialises to null. That case is caught here
                // before reaching the service.
                if (dataObj == null)
                {
                    var msg = "InvokeNamedServiceRequest dataObj is null";
                    guard.Warning(msg);
                    throw new ArgumentNullException(msg);
                }

                var named_svc = named_svc_factory.ResolveService();

                var response_obj = await named_svc.Apply(dataObj);

                _logger.Trace($"NamedServiceDispatcherService: InvokeActionCommand response \r\n  from serviceName [{invoke_command.ServiceName}]\r\n  request: {invoke_command.Request}, correlationId: {invoke_command.CorrelationId}\r\n  response: {response_obj}");

                // Discard marks success, so the using block's dispose does not report a failure.
                guard.Discard();
                
                // Echoes the caller's correlation id, so replies can be matched to requests.
                return new InvokeNamedServiceResult { CorrelationId = invoke_command.CorrelationId, Response = response_obj };
            }
        }

        public void Dispose()
        {
        }

        public async Task<InvokeNamedServiceResult> Apply(InvokeNamedServiceRequest t)
        {
            var named_svc_result = await InvokeActionCommand(t);
            return named_svc_result;
        }
    }
}
