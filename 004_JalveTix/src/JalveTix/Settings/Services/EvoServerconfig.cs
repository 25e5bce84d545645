/*
 * Describes how to reach one server instance through three endpoints: agents, administration and
 * miscellaneous. Each endpoint is a ServiceEndpoint holding a URI list, a connect timeout, a
 * communication timeout and a rewrite flag. Both classes carry Overrides dictionaries of their own
 * type. The instance constructor gives each endpoint a localhost TCP address on its own port. Of
 * the three, only the agents endpoint raises the communication timeout from 1 second to 60.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JalveTix.Settings.Attributes;
namespace JalveTix.Settings.Services {
    [AdvancedEditableConfigurationAttributte]
    public class EvoserverInstance : IOverridable<EvoserverInstance> {

        /// <summary>
        /// These backing fields sit behind plain get/set properties. The constructor writes to the
        /// fields directly.
        /// </summary>
        private ServiceEndpoint _agentsEndpoint;
        private ServiceEndpoint _adminEndpoint;
        private ServiceEndpoint _miscEndpoint;

        [Description("EvoServer agents endpoint parameters.")]
        [ConvertAsExpandableObject]
        public ServiceEndpoint AgentsEndpoint {
            get { return _agentsEndpoint; }
            set { _agentsEndpoint = value; }
        }

        [Description("EvoServer miscellaneous endpoint parameters.")]
        [ConvertAsExpandableObject]
        public ServiceEndpoint MiscEndpoint {
            get { return _miscEndpoint; }
            set { _miscEndpoint = value; }
        }

        [Description("EvoServer administration endpoint parameters.")]
        [ConvertAsExpandableObject]
        public ServiceEndpoint AdminEndpoint {
            get { return _adminEndpoint; }
            set { _adminEndpoint = value; }
        }

        [Description("EvoServer instance configuration overrides.")]
        [EditAsDictionaryStringEvoserverInstance]
        public Dictionary<string, EvoserverInstance> Overrides { get; set; }


        public EvoserverInstance() {
            _agentsEndpoint = new ServiceEndpoint() { ConnectionURIList = new Uri[] { new Uri("tcp://localhost:3555") }, Timeout = TimeSpan.FromSeconds(60) };
            // The administration and miscellaneous endpoints only replace the URI list, so they
            // keep Timeout at 1 second and ConnectionTimeout at 5 seconds.
            _adminEndpoint = new ServiceEndpoint() { ConnectionURIList = new Uri[] { new Uri("tcp://localhost:3666") } };
            _miscEndpoint = new ServiceEndpoint() { ConnectionURIList = new Uri[] { new Uri("tcp://localhost:3777") } };

            Overrides = new Dictionary<string, EvoserverInstance>();
        }
    }

    /// <summary>
    /// A single service address set: one or more URIs, two timeouts, an address-rewrite flag and
    /// nested overrides.
    /// </summary>
    public class ServiceEndpoint : IOverridable<ServiceEndpoint> {
        [Description("Connection URIs.")]
        public Uri[] ConnectionURIList { get; set; }

        [Description("Connection timeout.")]
        [DefaultValue(typeof(TimeSpan), "00:00:05")]
        public TimeSpan ConnectionTimeout { get; set; }

        /// <summary>
        /// "00:00:01" parses to 1 second, the same as FromSeconds(1) in the constructor.
        /// </summary>
        [Description("Comunications timeout.")]
        [DefaultValue(typeof(TimeSpan), "00:00:01")]
        public TimeSpan Timeout { get; set; }
        
        [Description("Rewrite host address.")]
        [DefaultValue(false)]
        public bool rewriteAddress { get; set; }


        [Description("ServiceEndpoint configuration overrides.")]
        [EditAsDictionaryStringServiceEndpoint]
        public Dictionary<string, ServiceEndpoint> Overrides { get; set; }


        public ServiceEndpoint() {
            // The default list holds a single localhost URI with no port, which callers such as
            // EvoserverInstance and StaticURLs replace through object initializers.
            ConnectionURIList = new Uri[] { new Uri("tcp://localhost") };
            ConnectionTimeout = TimeSpan.FromSeconds(5);
            Timeout = TimeSpan.FromSeconds(1);
            Overrides = new Dictionary<string, ServiceEndpoint>();
            rewriteAddress = false;
        }
    }
}
