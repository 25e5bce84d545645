/*
 * Timeout and batch-size defaults for subscriptions, a host, port and timeout for a server
 * connection, feature switches, and a sync config that holds the last two.
 */
using JalveTix.Settings.Attributes;
using System;

namespace JalveTix.Settings {
    public class SubscriptionsConfig {

        public TimeSpan DefaultHttpConnectionTimeout {
            get; set;
        }

        public TimeSpan DefaultLongPollingTimeout {
            get; set;
        }

        public int DefaultBatchSize {
            get; set;
        }

        /// <summary>
        /// Defaults are a 5 s connection timeout, a 10 s long-polling timeout and batches of 10.
        /// </summary>
        public SubscriptionsConfig() {

            this.DefaultHttpConnectionTimeout = TimeSpan.FromSeconds(5);
            this.DefaultLongPollingTimeout = TimeSpan.FromSeconds(10);
            this.DefaultBatchSize = 10;
        }
    };


    public class CommonEndpoints {
        public string EvoServerHost
        {
            get; set;
        }

        public int MiscPort
        {
            get; set;
        }

        public TimeSpan CommsTimeout { get; set; }

        public CommonEndpoints() {

            EvoServerHost = "localhost";
            MiscPort = 3777;
            // Defaults are localhost, port 3777 and a 60 s communication timeout.
            CommsTimeout = TimeSpan.FromSeconds(60);
        }
    }

    public class CustomerActivityReplicationFeatures {

        /// <summary>
        /// Configures whether Segment aggregates are computed
        /// </summary>
        public bool IsSegmentCountersFeatureEnabled { get; set; }

        /// <summary>
        /// Configures whether Skill aggregates are computed
        /// </summary>
        public bool IsSkillCountersFeatureEnabled { get; set; }

        public CustomerActivityReplicationFeatures() {

            // Both computations are off unless turned on in configuration.
            IsSegmentCountersFeatureEnabled = false;
            IsSkillCountersFeatureEnabled = false;
        }
    }

    public class SyncServiceConfig {

        /// <summary>
        /// Configures which computations to perform
        /// </summary>
        public CustomerActivityReplicationFeatures Features { get; set; }

        /// <summary>
        /// Reports server endpoint used by the CustomerActivityReplication service
        /// </summary>
        public CommonEndpoints CommonEndpoints { get; set; }

        public SyncServiceConfig() {

            // Creates both nested objects so neither is null on a new config.
            Features = new CustomerActivityReplicationFeatures();
            CommonEndpoints = new CommonEndpoints();
        }

    }
}
