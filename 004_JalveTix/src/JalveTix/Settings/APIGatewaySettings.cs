/*
 * Settings for throttling API requests per user within a time window.
 */
using JalveTix.Settings.Attributes;
using System;
using System.ComponentModel;

namespace JalveTix.Settings {
    public class APIGatewaySettings {
        [Description("throttle API limit time window, i.e: 15 minutes. ThrottleMaxrequestsPerUser requsts will we allowed in each time windo")]
        public TimeSpan ThrottleTimeWindow { get; set; }
        [Description("Maximum number of requests per time window allowed to API, i.e: 1000 requests per user (within specified ThrottleTimeWindow)")]
        public int ThrottleMaxrequestsPerUser { get; set; }

        /// <summary>
        /// The defaults are 10000 requests in each one-minute window. The 15 minutes and 1000
        /// requests in the descriptions are only examples.
        /// </summary>
        public APIGatewaySettings() {
            this.ThrottleTimeWindow = TimeSpan.FromMinutes(1);
            this.ThrottleMaxrequestsPerUser = 10000;
        }


    }
}
