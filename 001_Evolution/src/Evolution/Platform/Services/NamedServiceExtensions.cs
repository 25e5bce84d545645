using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using System;
using System.Net.Http;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Security.Principal;

namespace Evolution.Platform.Services
{
    using Evolution.Platform.Telemetry;
    using System.Collections.Generic;

    public static class NamedServiceExtensions
    {
        public static async Task<IService<JalveTix.Platform.Messages.Message<T>, JalveTix.Platform.Messages.Message<R>>> CreateServiceProxyUsingHttpMessage<T, R>(this INamedServiceClientFactory factory, string service_name)
        {
            var req = await factory.CreateServiceProxy<JalveTix.Platform.Messages.Message<T>, JalveTix.Platform.Messages.Message<R>>(service_name);
            return req;
        }
        public static async Task<IService<T,R>> WithLogGuard<T,R>(this Task<IService<T,R>> me, string service_name, IContextLogger logger)
        {
            var svc = await me;
            return svc.WithLogGuard(service_name, logger);
        }

        /// <summary>
        /// One guard per subscription. Each value is traced, an error is traced and rethrown
        /// downstream, and a clean completion discards the guard.
        /// </summary>
        public static IObservable<T> WithLogGuard<T>(this IObservable<T> me, string service_name, IContextLogger logger)
        {
            return Observable.Create<T>(observer =>
            {                
                var guard = logger.CreateGuard(service_name);
                return me.Subscribe(v => 
                {                    
                    guard.TraceObject(v);
                    observer.OnNext(v);
                },
                err => 
                {                    
                    guard.TraceException(err, true);
                    observer.OnError(err);
                },
                () => 
                {                    
                    guard.Discard();
                    observer.OnCompleted();
                });
            });
        }

        public static IObservable<R> InvokeService<T, R>(this IObservable<IService<T, R>> factory, T request, TimeSpan timeout, int retry_count)
        {
            return InvokeService<T, R>(factory, request, new InvokeServicePolicy(timeout, retry_count));
        }

        /// <summary>
        /// Helper extension for invoking any service once and retrieving the result properly translated and wrapped
        /// in a microsecvice channel. The service is created, invoked, and then the service is disposed.
        /// 
        /// for example, create myservice proxy to invoke a microservice in a safe,wrapped way:
        /// 
        ///    var local_service = MyClass.App_Container.Resolve<ZALTEVAN.Core.ServiceDiscovery.INamedServiceClientFactory>();
        ///    var fu1 = MicroServices.Services.InvokeService<
        ///        UserModel, 
        ///        ICommandResult
        ///                >(local_service.ReactiveCreateServiceProxy<UserModel, ICommandResult>("userone_set"), new UserModel(){
        ///                                     FirstName = "Fred666",
        ///                                     LastName = "Flinstone666",
        ///                                     GrantedPermissions = new PermissionBits(){Domain = "TEST", Reference = 9911L, Bits = 3},
        ///                                     CorrelationId = Guid.NewGuid().ToString("N")
        ///                                 });
        /// </summary>
        /// <typeparam name="T">Input type of service</typeparam>
        /// <typeparam name="R">Output type of service</typeparam>
        /// <param name="factory">Observable service</param>
        /// <param name="request">Service request</param>
        /// <param name="invoke_policy">Invoke policies, timeout</param>
        /// <returns>Observable of service results</returns>
        public static IObservable<R> InvokeService<T, R>(this IObservable<IService<T,R>> factory, T request, InvokeServicePolicy invoke_policy = null)
        {
            // Without a policy, the defaults are a 10 s timeout and MaxRetry 1. Errors accepted by
            // RetryOn are retried up to MaxRetry times.
            var policy = invoke_policy ?? new InvokeServicePolicy();            
            // Only the first service from the factory is used. Later emissions are ignored.
            var service_created = factory.Take(1);

            return RetryOnTransient(Observable.Create<R>(obs =>
            {
                var timer_action = service_created.SelectMany(service => Observable.FromAsync(() =>
                {
                    return service.Apply(request);
                }));

                return timer_action.Subscribe(
                    v => 
                        {
                            // An exception thrown by a downstream OnNext handler is routed into
                            // OnError instead of unwinding into the Rx pipeline.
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
                            // Unwraps one level, so callers see the service's own exception and
                            // not the task wrapper.
                            obs.OnError(err.InnerException == null ? err : err.InnerException);
                        },
                    () =>
                        {
                            obs.OnCompleted();
                        });
            }).SubscribeOn(TaskPoolScheduler.Default), policy.MaxRetry).Timeout(policy.Timeout);
        }

        internal static IObservable<R> RetryOnTransient<R>(IObservable<R> source, int retries_left)
        {
            return source.Catch<R, Exception>(err => retries_left > 0 && RetryOn(err)
                ? RetryOnTransient(source, retries_left - 1)
                : Observable.Throw<R>(err));
        }

        /// <summary>
        /// Decide if we should retry a service proxy creation based on the error returned. Initial retriable errors are communciations and transient errors
        /// of varaiety.
        /// </summary>
        /// <param name="error"></param>
        /// <returns>true if we can retry, false otherwise</returns>
        static bool RetryOn(Exception error)
        {
            if (error == null)
                return false;

            if (error as ServiceException != null)
                return (error as ServiceException).IsRetriable;

            if (error as WebException != null)
                return true;

            if (error as HttpRequestException != null)
                return true;

            if (error as SocketException != null)
                return true;

            return RetryOn(error.InnerException);
        }

        /// <summary>
        /// Attach telemetry information to a service proxy, so that every call on the proxy is instrumented
        /// for diagnostics and availability monitoring/telemetry of the service
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="R"></typeparam>
        /// <param name="factory"></param>
        /// <param name="identity"></param>
        /// <param name="meta"></param>
        /// <returns></returns>
        public static IObservable<IService<T,R>> UsingTelemetry<T,R>(this IObservable<IService<T,R>> factory, IIdentity identity, IDictionary<string,string> meta)
        {
            return Observable.Create<IService<T, R>>(obs =>
            {
                return factory.Subscribe(v =>
                  {
                      try
                      {
                          // Builds a new telemetry wrapper for each service emitted. Headers from
                          // meta are copied on every call, not once.
                          Func<T, Task<R>> telemetryService = req =>
                            {
                                var notfy = new APICallCompleted()
                                {
                                    Request = req,
                                    ServiceName = v.GetType().Name,
                                    UserName = identity.Name
                                };
                                foreach(var kv in meta)                                
                                    notfy.HttpHeaders.Add(kv.Key, kv.Value);

                                // Telemetry is published only when the call succeeds. Failed calls
                                // publish nothing.
                                return v.Apply(req).Then( r =>
                                {
                                    notfy.Response = r;
                                    Telemetry.Publish(notfy);
                                    return r;
                                });
                            };

                          obs.OnNext(MicroService<T, R>.From(telemetryService));
                      }
                      catch (Exception err)
                      {
                          obs.OnError(err);
                      }
                  },
                    err =>
                    {
                        // Unwraps one level of InnerException so subscribers get the underlying
                        // error.
                        obs.OnError(err.InnerException == null ? err : err.InnerException);
                    },
                    () =>
                    {
                        obs.OnCompleted();
                    });
            });
        }

        public static Task<IService<T, R>> UsingTelemetry<T, R>(this IService<T, R> service, IIdentity identity, IDictionary<string, string> meta)
        {
            var serviceName = service.GetType().Name;

            return service.UsingTelemetry(serviceName, identity, meta);
        }


        public static Task<IService<T, Nothing>> UsingTelemetry<T>(this IService<T, Nothing> service, IIdentity identity, IDictionary<string, string> meta)
        {
            var serviceName = service.GetType().Name;

            return service.UsingTelemetry(serviceName, identity, meta);
        }

        /// <summary>
        /// No await in the body, so the task is already complete on return. An exception from
        /// service.Apply skips Publish.
        /// </summary>
        public static async Task<IService<T, R>> UsingTelemetry<T, R>(this IService<T, R> service , string serviceName, IIdentity identity, IDictionary<string, string> meta)
        {
            Func<T, Task<R>> telemetryService = async req =>
            {
                var notfy = new APICallCompleted()
                {
                    Request = req,
                    ServiceName = serviceName,
                    UserName = identity.Name
                };

                foreach (var kv in meta)
                    notfy.HttpHeaders.Add(kv.Key, kv.Value);

                var r = await service.Apply(req);
                notfy.Response = r;
                Telemetry.Publish(notfy);
                return r;
            };

            return MicroService<T, R>.From(telemetryService);
        }
    }
}
