/*
 * Holds the event-store streaming limits: how many events a buffer holds per instance, how long it
 * waits to fill, and a stepped polling backoff. A new instance holds the values assigned in the
 * constructor: 20 events, 250 ms and four polling steps.
 */
using System;
using System.ComponentModel;
using JalveTix.Settings.Attributes;


namespace JalveTix.Settings.EventStore {

    [AdvancedEditableConfigurationAttributte]
    public class EventStoreStreamingConfig {

        [Description("Max event buffer size per instance.")]
        [System.ComponentModel.DefaultValue(100)]
        public int MaxBufferSizePerInstance { get; set; }

        [Description("Max buffer time to be filled.")]
        [System.ComponentModel.DefaultValue(typeof(TimeSpan), "00:00:02")]
        public TimeSpan MaxBufferDeadline { get; set; }

        /// <summary>
        /// The array has no DefaultValue attribute. The constructor supplies the steps.
        /// </summary>
        [Description("Polling interval backoff. Ej: 0 sec, 500ms, 1sec, 5sec")]
        public TimeSpan[] EventStorePollingIntervals { get; set; }

        public EventStoreStreamingConfig() {
            MaxBufferSizePerInstance = 20;
            MaxBufferDeadline = TimeSpan.FromMilliseconds(250);
            // There are four steps in ascending order: 0, 250 ms, 1 s and 5 s.
            EventStorePollingIntervals = new TimeSpan[] {
                TimeSpan.FromSeconds(0),
                TimeSpan.FromMilliseconds(250),
                TimeSpan.FromSeconds(1),
                TimeSpan.FromSeconds(5)
            };
        }
    }
}
