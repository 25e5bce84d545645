using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using System;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace Evolution.Platform.Services
{
    /// <summary>
    /// Implements the default invoker in the absenance of a specialized invoker, which simply invokes the service and
    /// returns the result.
    /// All actions are performed in a LoggerGuard, and exceptions are logged appropiately.
    /// </summary>
    internal class DefaultServiceInvoker: IInvoker
    {
        IContextLogger      _logger;
        InvokeServicePolicy _invoke_policy;

        public static DefaultServiceInvoker Create(IContextLogger logger, InvokeServicePolicy invoke_policy = null)
        {
            return new DefaultServiceInvoker(logger, invoke_policy);
        }

        /// <summary>
        /// Create and initizlize the default invoker
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="invoke_policy"></param>
        public DefaultServiceInvoker(IContextLogger logger, InvokeServicePolicy invoke_policy = null)
        {
            _invoke_policy = invoke_policy ?? new InvokeServicePolicy();
            _logger = logger;
        }

        /// <summary>
        /// Create a service, periform the request, and get the response
        /// </summary>
        /// <param name="request">service request</param>
        /// <param name="factory">an observable microservice</param>
        /// <returns>Observable of service respose</returns>
        public IObservable<R> Invoke<T, R>(T request, IObservable<IService<T, R>> factory)
        {
            // Only the first service is taken. The timeout and log guard below cover both creation
            // and invocation.
            var service_created = factory.Take(1);

            return NamedServiceExtensions.RetryOnTransient(Observable.Create<R>(obs =>
            {
                var timer_action = service_created.SelectMany(service => Observable.FromAsync(() =>
                {
                    return service.Apply(request);
                }));

                return timer_action.Subscribe(
                    v =>
                    {
                        try
                        {
                            obs.OnNext(v);
                        }
                        catch (Exception err)
                        {
                            obs.OnError(err);
                        }
                    },
                    err =>
                    {
                        // Unwraps one level, so the guard and callers log the service's own
                        // exception.
                        obs.OnError(err.InnerException == null ? err : err.InnerException);
                    },
                    () =>
                    {
                        obs.OnCompleted();
                    });
            }).SubscribeOn(TaskPoolScheduler.Default), _invoke_policy.MaxRetry).Timeout(_invoke_policy.Timeout).WithLogGuard($"Invoke {typeof(T).Name}", _logger);
        }
    }

    public class InvokeServicePolicy
    {
        public TimeSpan Timeout { get; set; }
        public int MaxRetry { get; set; }

        public InvokeServicePolicy()
        {
            Timeout = TimeSpan.FromSeconds(10);
            // The default is one retry.
            MaxRetry = 1;
        }

        public InvokeServicePolicy(TimeSpan timeout, int retry_count)
        {
            Timeout = timeout;
            MaxRetry = retry_count;
        }
    }
}
