using System;

namespace Evolution.Platform.Services
{
    /// <summary>
    /// NamedService attribute marks implementation methods as named services, via
    /// a name, used to access the service via the Named Service Proxy microservice
    /// client interface
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class NamedServiceAttribute : Attribute
    {
        /// <summary>
        /// Name of the anmed service, to invoke envoke service proxy create
        /// with ll.the service_name
        /// </summary>
        public string ServiceName { get; protected set; }
        
        /// <summary>
        /// The generated URL route to the service
        /// </summary>
        public string Route { get; protected set; }

        /// <summary>
        /// ServiceName is the key passed to CreateServiceProxy. Route is stored as given, with no
        /// checks.
        /// </summary>
        public NamedServiceAttribute(string service_name, string route)
        {
            ServiceName = service_name;
            Route = route;
         }                
    }
}
