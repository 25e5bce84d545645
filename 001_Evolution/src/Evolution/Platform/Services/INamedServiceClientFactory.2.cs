using System;
using System.Threading.Tasks;

using ZALTEVAN.Core;

namespace Evolution.Platform.Services
{
    public interface INamedServiceClientFactory : IDisposable
    {
        Task Initialize();
        Task<IService<T, R>> CreateServiceProxy<T, R>(string service_name);
        /// <summary>
        /// Observable counterpart of CreateServiceProxy, for callers built on Reactive Extensions.
        /// </summary>
        IObservable<IService<T, R>> ReactiveCreateServiceProxy<T, R>(string service_name);
    }
}
