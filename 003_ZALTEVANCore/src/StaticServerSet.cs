/*
 * Builds a server set from fixed addresses, giving each address its own instance under the set's
 * service name with a new random GUID as its id.
 */
using JalveTix.Types.Platform.ServiceDiscovery;
using System;
using System.Collections.Generic;

namespace ZALTEVAN.Core
{
    public class StaticServerSet : ServerSet
    {
        public StaticServerSet(string serviceName, Uri address)
            : base(serviceName)
        {
            // create a new list
            var instances = new List<ServiceInstance>();

            // add the instnace
            var new_instance = new ServiceInstance(Guid.NewGuid().ToString(), serviceName, address, new List<string>(), null);
            // Update gets a new list, so its reference Equals check never stops it, and the set
            // stores its own copy.
            instances.Add(new_instance);

            // add the service instances
            Update(instances);
        }

        public StaticServerSet(string serviceName, Uri[] addresses)
            : base(serviceName)
        {
            // create a new list
            var instances = new List<ServiceInstance>();

            // An empty array still calls Update, leaving the set with no instances.
            foreach(var uri in addresses)
            {
                // add the instnace
                var new_instance = new ServiceInstance(Guid.NewGuid().ToString(), serviceName, uri, new List<string>(), null);
                instances.Add(new_instance);
            }
                
            // add the service instances
            Update(instances);
        }
    }
}
