/*
 * Exposes a query processor as an IService for one query and result type by wrapping a delegate
 * with MicroService.From. The three variants differ only in where Process runs: on the caller's
 * thread, on the thread pool, or through the processor's own ProcessAsync.
 */
using ZALTEVAN.Core;
using JalveTix.Query;
using System;
using System.Threading.Tasks;

namespace Evolution.Platform.QueryProcessor
{
    public static class QueryProcessorExtensions
    {
        public static IService<TQuery, TResult> AsService<TQuery, TResult>(this IQueryProcessor me) where TQuery : IQuery<TResult>
        {
            // Process runs synchronously when the service is invoked, so its exceptions are thrown
            // directly instead of being carried in a faulted task.
            var service = new ServiceMethod<TQuery,TResult>(query => Task.FromResult(me.Process(query)));

            var service_wrap = MicroService<TQuery, TResult>.From(service);

            return service_wrap;
        }

        public static IService<TQuery, TResult> AsServiceAsync<TQuery, TResult>(this IQueryProcessor me) where TQuery : IQuery<TResult>
        {
            // Task.Run moves the blocking Process onto the thread pool, and a failure arrives as a
            // faulted task.
            var service = new ServiceMethod<TQuery, TResult>(query => Task.Run(() => me.Process(query)));

            var service_wrap = MicroService<TQuery, TResult>.From(service);

            return service_wrap;
        }

        public static IService<TQuery, TResult> AsServiceAsync<TQuery, TResult>(this IQueryProcessorAsync me) where TQuery : IQuery<TResult>
        {
            Func<TQuery, Task<TResult>> service = (query => me.ProcessAsync(query));

            var service_wrap = MicroService<TQuery, TResult>.From(service);

            return service_wrap;
        }
    }
}
