/*
 * Settings for a client-side buffer that receives objects in chunks, with optional copies of the
 * whole config keyed by module name.
 */
using JalveTix.Settings.Attributes;
using System.Collections.Generic;
using System.ComponentModel;

namespace JalveTix.Settings {
    [AdvancedEditableConfigurationAttributte]
    public class ClientPushConfig : IOverridable<ClientPushConfig> {
        [Description("Client buffer maximum capacity (number of items)")]
        [DefaultValue(5000)]
        public int MaxCapacity {
            get; set;
        }

        [Description("Length of time in millis in which each chunk of objects is expected to be received")]
        [DefaultValue(100)]
        public int SendLogsInterval {
            get; set;
        }

        [Description("Chunk size (in number of objects)")]
        [DefaultValue(100)]
        public int ChunkSize {
            get; set;
        }

        /// <summary>
        /// Each override is a complete ClientPushConfig that replaces this one; nothing is merged.
        /// GetOverrideFor looks up the key without regard to case.
        /// </summary>
        [EditAsDictionaryStringClientPushConfig]
        public Dictionary<string, ClientPushConfig> Overrides {
            get; set;
        }

        /// <summary>
        /// DefaultValue attributes do not set property values, so the constructor assigns the same
        /// numbers itself.
        /// </summary>
        public ClientPushConfig() {
            MaxCapacity = 5000;
            SendLogsInterval = 100;
            ChunkSize = 100;
            Overrides = new Dictionary<string, ClientPushConfig>();
        }
    }
}
