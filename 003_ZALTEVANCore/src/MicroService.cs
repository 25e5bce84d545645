/*
 * Turns plain delegates into IService objects whose Apply just runs the wrapped delegate.
 * Asynchronous delegates are used as they are, while synchronous ones are run as a task started
 * with Task.Factory.StartNew. The non-generic MicroService class lets callers build one without
 * spelling out the type arguments.
 */
using System;
using System.Threading.Tasks;

namespace ZALTEVAN.Core
{
    /// <summary>
    /// Wraps a method into a IService. A micro-service is just an Async function
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="R"></typeparam>
    public class MicroService<T, R> : IService<T, R>
    {
        /// <summary>
        /// The wrapped delegate that every Apply call invokes directly.
        /// </summary>
        public ServiceMethod<T, R> Invoke;

        public MicroService(ServiceMethod<T, R> method)
        {
            Invoke = method;
        }

        public MicroService(Func<T, Task<R>> method)
        {
            Invoke = new ServiceMethod<T, R>(method);  
        }

        public MicroService(Func<T, R> method)
        {
            // The synchronous method runs inside a started task, so Apply returns without running
            // it on the caller's thread.
            Invoke = new ServiceMethod<T, R>(req => Task.Factory.StartNew(() => method(req)));
        }

        public Task<R> Apply(T t)
        {
            return Invoke(t);
        }

        public static MicroService<T,R> From(ServiceMethod<T, R> method)
        {
            return new MicroService<T, R>(method);
        }

        public static MicroService<T,R> From(Func<T,Task<R>> method)
        {
            return new MicroService<T, R>(method);
        }

        public void Dispose()
        {
        }
    }

    public static class MicroService
    {
        public static MicroService<T,R> From<T,R>(ServiceMethod<T,R> method)
        {
            return new MicroService<T,R>(method);
        }

        public static MicroService<T,R> FromAsync<T,R>(Func<T,R> method)
        {
            // Despite the name, this takes a synchronous method and wraps it the same way as the
            // Func<T, R> constructor.
            var func = new ServiceMethod<T, R>(t => Task.Factory.StartNew(() =>  method(t)));
            return new MicroService<T, R>(func);
        }
    }
}
