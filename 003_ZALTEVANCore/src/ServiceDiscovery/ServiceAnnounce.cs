/*
 * Plain data naming a service, its address and tags for announcement.
 */
using ZALTEVAN.Core.Logging;
using System;
using System.Collections.Generic;

namespace ZALTEVAN.Core.ServiceDiscovery
{
    public class ServiceAnnounce
    {
        public string ServiceName { get; set; }
        public Uri ServiceAddress { get; set; }
        public IList<string> ServiceTags { get; set; }

        public override string ToString()
        {
            return $"ServiceAnnounce {ServiceName} -> {ServiceAddress}";
        }
    }
}
