/*
 * Internal contract that invokes a request on services supplied by an observable factory.
 */
using System;

using ZALTEVAN.Core;

namespace Evolution.Platform.Services
{
    internal interface IInvoker
    {
        IObservable<R> Invoke<T, R>(T req, IObservable<IService<T, R>> factory);
    }
}
