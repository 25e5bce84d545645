/*
 * Contracts for invoking a service by name. A request carries the service name, an arbitrary input
 * object and a correlation id; the matching result carries the response object and a correlation
 * id. Both generate a new GUID correlation id when none or an empty one is given. Constant classes
 * hold cluster paths and service names used as those names.
 */
using JalveTix.Command;
using Evolution.Platform.Core;
using System;

namespace Evolution.Platform.Services
{
    public abstract class TelemetryMessage : IHaveCorrelationId, IAmDumpable, ZALTEVAN.Core.Message.IMessage
    {
        public string CorrelationId { get; set; }

        /// <summary>
        /// By default the dump is the message itself; subclasses can override it to return a
        /// different object.
        /// </summary>
        public virtual object GetDump()
        {
            return this;
        }

        protected TelemetryMessage()
        {
        }
    }

	public class InvokeNamedServiceRequest : JalveTix.Command.ICommand<InvokeNamedServiceResult>
    {
		public string ServiceName { get; set; }
        public string CorrelationId { get; set; }
		public object Request { get; set; }

        public InvokeNamedServiceRequest()
        {
            CorrelationId = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// A null or empty correlation_id gets a new GUID. The result constructor does not read the
        /// request, so to keep a result paired with its request, the request's CorrelationId has to
        /// be passed to it explicitly.
        /// </summary>
        public InvokeNamedServiceRequest(string service_name, object input, string correlation_id = null)
        {
            this.ServiceName = service_name;
            Request = input;
            CorrelationId = string.IsNullOrEmpty(correlation_id) ? Guid.NewGuid().ToString() : correlation_id;
        }
	}

    public class InvokeNamedServiceResult 
    {
        public string CorrelationId { get; set; }
        public object Response { get; set; }

        public InvokeNamedServiceResult()
        {
            CorrelationId = Guid.NewGuid().ToString();
        }

        public InvokeNamedServiceResult(object response, string correlation_id = null)
        {
            Response = response;
            CorrelationId = string.IsNullOrEmpty(correlation_id) ? Guid.NewGuid().ToString() : correlation_id;
        }
    }

    /// <summary>
    /// Cluster path constants: the first segment reads as a version and is part of the string
    /// itself.
    /// </summary>
    public class ActivityServiceDescriptor
    {
        public const string ClusterName = "v1/clusters/activity";
    }

    public class CustomerServiceDescriptor
    {
        public const string ClusterName = "v1/clusters/customers";
    }

    public class ServiceName
    {
        public const string AgentSessionCounters = "agentsessioncounters";
        public const string AgentSessionList = "agentsessionlist";
        
		public const string AgentSessionTimeline = "v2/agentsessions/timeline/gettimeline";
    }
}
