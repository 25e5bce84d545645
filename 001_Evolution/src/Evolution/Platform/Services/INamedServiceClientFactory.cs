using ZALTEVAN.Core;
using ZALTEVAN.Core.Http;
using ZALTEVAN.Core.ServiceDiscovery;
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace Evolution.Platform.Services
{
    /// <summary>
    /// Provides a factory that create base microServices given a service name and T, R
    /// </summary>
    public partial interface INamedServiceClientFactory: IDisposable
    {
        /// <summary>
        /// Initializes the factory
        /// </summary>
        /// <returns></returns>
        Task Initialize();

        /// <summary>
        /// Creates a new microservice proxy class
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="R"></typeparam>
        /// <param name="service_name"></param>
        /// <returns></returns>
        Task<IService<T, R>> CreateServiceProxy<T, R>(string service_name);
    }
}
