/*
 * Helpers that group ServiceInstance lists into ServerSet values.
 */
using JalveTix.Types.Platform.ServiceDiscovery;
using System.Collections.Generic;
using System.Linq;

namespace ZALTEVAN.Core.ServiceDiscovery
{
	public static class ServiceInstanceExtensions
	{
		public static ServerSet ToServerSet(this IEnumerable<ServiceInstance> srv, string serviceName)
		{
			// Takes the given name for every instance and does not check each instance's own
			// ServiceName.
			return new ServerSet(serviceName, srv.ToList());
		}

		public static IEnumerable<ServerSet> ToServerSetCollection(this IEnumerable<ServiceInstance> srv)
		{
			var grouped_by_servicename = srv.GroupBy(s => s.ServiceName);
			
			// Makes one ServerSet per distinct ServiceName; the result is lazy, so srv is
			// enumerated again each time it is enumerated.
			return grouped_by_servicename.Select( group => new ServerSet(group.Key, group.ToList()));
		}


	}
}
