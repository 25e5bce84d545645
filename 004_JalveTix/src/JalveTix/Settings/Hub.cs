/*
 * Two settings classes that list hub URLs. Both start with the same four localhost addresses from
 * their own private iterators.
 */
using JalveTix.Settings.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JalveTix.Settings {



    public class HubsClient {
        public string[] Urls { get; set; }
        public string User { get; set; }
        public string Credentials { get; set; }
        /// <summary>
        /// Set to 15 seconds by the constructor. User and Credentials are not set and stay null.
        /// </summary>
        public TimeSpan Timeout { get; set; }

        public HubsClient() {
            this.Urls = DefaultUrls().ToArray();

            this.Timeout = TimeSpan.FromSeconds(15);
        }

        /// <summary>
        /// Four ports from 9080 to 9380 in steps of 100. The constructor copies them into an array
        /// with ToArray.
        /// </summary>
        private IEnumerable<string> DefaultUrls() {
            yield return "http://localhost:9080";
            yield return "http://localhost:9180";
            yield return "http://localhost:9280";
            yield return "http://localhost:9380";
        }

    }



    [AdvancedEditableConfigurationAttributte]
    public class HubsConfig {
        [Description("Hub URIs.")]
        public string[] Urls
        {
            get; set;
        }

        public bool UseStaticURLs
        {
            get; set;
        }

        public HubsConfig() {
            this.Urls = DefaultUrls().ToArray();
            // Starts false, and Urls starts with the four local defaults.
            UseStaticURLs = false;
        }

        private IEnumerable<string> DefaultUrls() {
            yield return "http://localhost:9080";
            yield return "http://localhost:9180";
            yield return "http://localhost:9280";
            yield return "http://localhost:9380";
        }
    }


}
