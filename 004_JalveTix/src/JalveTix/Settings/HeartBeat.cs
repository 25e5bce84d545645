/*
 * Heartbeat timing and signal-quality thresholds, grouped under a telemetry config, with
 * per-module overrides.
 */
using JalveTix.Settings.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace JalveTix.Settings {
    public class HeartBeat : IOverridable<HeartBeat> {
        [Description("Specifies how frecuently a heart beat is sent from the server")]
        [DefaultValue(typeof(TimeSpan), "00:00:20")]
        public TimeSpan Interval { get; set; }

        [Description("Amount of time in which a heart beat is considered missed")]
        [DefaultValue(typeof(TimeSpan), "00:00:40")]
        public TimeSpan StaleThreshold { get; set; }

        /// <summary>
        /// The constructor does not create this dictionary, so it is null on a new instance.
        /// GetOverrideFor then hits an exception on Keys, catches it, and returns this instance.
        /// </summary>
        public Dictionary<string, HeartBeat> Overrides { get; set; }

        [Description("Window size (in number of samples) in which statistics will be kept")]
        [DefaultValue(15)]
        public int WindowSize { get; set; }

        [Description("Array of 5 ordered ascending integers specifying signal quality threshold (in milliseconds). All packets taking more than 5th element are considered lagged")]
        public int[] SignalStrengthThreshold { get; set; } = new int[] { 100, 200, 300, 400, 800 };

        /// <summary>
        /// The constructor sets the same values as the DefaultValue attributes: 20 s, 15 samples
        /// and 40 s.
        /// </summary>
        public HeartBeat() {
            Interval = TimeSpan.FromSeconds(20);
            WindowSize = 15;
            StaleThreshold = TimeSpan.FromSeconds(40);
        }
    }

    [AdvancedEditableConfigurationAttributte]
    public class TelemetryConfig {
        [Description("Heartbeat settings")]
        [ConvertAsExpandableObject]
        public HeartBeat HeartBeat { get; set; }

        /// <summary>
        /// Creates the nested HeartBeat so HeartBeat is not null on a new config.
        /// </summary>
        public TelemetryConfig() {
            HeartBeat = new HeartBeat();
        }
    }
}
