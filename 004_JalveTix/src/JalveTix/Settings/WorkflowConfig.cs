/*
 * Holds the watchdog interval for workflows, 60 seconds by default.
 */
using System;

namespace JalveTix.Settings {
    public class WorkflowConfig {

        public TimeSpan WatchdogInterval {get; set;}

        public WorkflowConfig() {

            this.WatchdogInterval = TimeSpan.FromSeconds(60);
        }
    }
}
