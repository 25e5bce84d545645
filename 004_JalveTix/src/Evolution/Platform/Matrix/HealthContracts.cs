/*
 * Message shapes for health checks: HealthQuery starts with the health query command name and an
 * empty parameter dictionary, HealthStatus pairs an instance id with an untyped result, and
 * HealthCheckResponse carries only an instance id.
 */
using System.Collections.Generic;
using Evolution.Platform.Core;
using System;
using System.Xml.Serialization;

namespace Evolution.Platform.Matrix
{
    public class HealthQuery
    {
        public string Query { get; set; }
        public Dictionary<string, string> Params { get; set; }

        public HealthQuery()
        {
            Query = NamesOf.TelemetryCommands.QueryHealth;
            Params = new Dictionary<string, string>();
        }
    }

    public class HealthStatus
    {
        public string InstanceID { get; set; }
        public Object Result { get; set; }
    }

    public class HealthCheckResponse
    {
        /// <summary>
        /// Filled out with the Id of the container instance
        /// </summary>
        public String InstanceID { get; set; }
    }
}
