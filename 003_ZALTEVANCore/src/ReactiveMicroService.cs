/*
 * Adapts a task-returning service or delegate into an IObservable-based service. Each Apply
 * returns an observable built with Observable.FromAsync, which does not call the service until
 * someone subscribes and calls it again for every subscription.
 */
using Evolution.Platform.Services;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Evolution.Platform;
using Evolution.Platform.Core;
using System.Threading.Tasks;

namespace ZALTEVAN.Core
{
    public class ReactiveMicroService<T, R> : IReactiveService<T, R>
    {
        private Func<T, Task<R>> _service;

        /// <summary>
        /// make reactive a normal service. 
        /// This can be used by framework development
        /// </summary>
        /// <param name="service"></param>
        /// <returns></returns>
        public static ReactiveMicroService<T,R> From(IService<T,R> service)
        {
            // The service is captured and called through its Apply for each request.
            return new ReactiveMicroService<T,R>(r => service.Apply(r));
        }

        public static ReactiveMicroService<T,R> From(Func<T,Task<R>> method)
        {
            return new ReactiveMicroService<T,R>(method);
        }


        private ReactiveMicroService(Func<T,Task<R>> method)
        {
            _service = method;
        }

        public IObservable<R> Apply(T request)
        {
            // Subscribing twice sends the request twice; no call happens without a subscription.
            return Observable.FromAsync(() => _service(request));
        }
    }
}
