/*
 * Core service abstractions: IService maps a request to an asynchronous reply, and Filter wraps a
 * downstream service, so it can change both the request and the reply.
 */
using System;
using System.Threading.Tasks;

namespace ZALTEVAN.Core
{
    public interface Filter<ReqIn, RepOut, ReqOut, RepIn> : IDisposable
    {
        Task<RepOut> Apply(ReqIn req, IService<ReqOut, RepIn> service);
    }

    public interface IServiceFactory : IDisposable
    {
        IService<T,R>  FromFunction<T, R>(Func<T, Task<R>> factory_fn);
    }

    public interface IServiceFactory<T, R>  :  IDisposable
    {
        Task<IService<T, R>> Apply();
    }


    public interface IService<T,R> : IService, IDisposable
    {
		Task<R> Apply(T t);

    }

    #region Delegates

    public delegate Task<R> ServiceMethod<T, R>(T request);
    public delegate Task<R> ServiceMethod<TContext, T, R>(TContext context, T request);

    /// <summary>
    /// Returns whether to retry after the given failure count and exception, and sets how long to
    /// wait first.
    /// </summary>
    public delegate bool ShouldRetryStrategy(int retryCount, Exception exception, out TimeSpan delay);
    /// <summary>
    /// Each call supplies a fresh strategy, so one retry sequence can keep its own state.
    /// </summary>
    public delegate ShouldRetryStrategy ShouldRetryPolicy();
    #endregion
}
