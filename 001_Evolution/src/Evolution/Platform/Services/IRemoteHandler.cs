/*
 * Creates service clients asynchronously, either from a name, URL replacements and a
 * request-to-query-string function, or from a cluster endpoint and a service name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using ZALTEVAN.Core;

namespace Evolution.Platform.Services
{
    public interface IRemoteHandler
    {
        Task<IService<T, R>> CreateServiceClient<T, R>(string service_name, Dictionary<string, string> url_replacements, System.Func<T, string> querystring_builder);
        Task<IService<T, R>> CreateClusterServiceClient<T, R>(string cluster_endpoint_name, string service_name);
    }
}
