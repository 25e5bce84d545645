/*
 * Describes a named web-service call for a workflow: the service name, an untyped request object
 * and a timeout.
 */
using System;
using System.Linq;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using System.Net.Http;
using Newtonsoft.Json;

namespace Evolution.Platform.Services.Workflows
{
    // local services  (calls made from WF)

    public class InvokeWebServiceByName
    {
        public string   ServiceName { get; set; }
        public object   Request     { get; set; }
        public TimeSpan Timeout     { get; set; }

        public InvokeWebServiceByName() {
            // A new instance starts with a 15-second timeout unless Timeout is set afterwards.
            Timeout = TimeSpan.FromSeconds(15);
        }
    }
}
