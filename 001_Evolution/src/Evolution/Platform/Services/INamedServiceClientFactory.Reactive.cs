/*
 * Adds to this partial, disposable factory an observable service proxy looked up by name.
 */
using System;

using ZALTEVAN.Core;

namespace Evolution.Platform.Services
{
    public partial interface INamedServiceClientFactory : IDisposable
    {
        IObservable<IService<T, R>> ReactiveCreateServiceProxy<T, R>(string service_name);
    }
}
