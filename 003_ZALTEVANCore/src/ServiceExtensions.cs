/*
 * Adds composition helpers that place a Retry<T, R> stage around services and filters, built
 * either from a retry count and delay table or from a ShouldRetryPolicy. It also adds helpers that
 * read the ServiceName and ServiceRoute declared through ServiceAttribute on a service's class.
 */
using JalveTix.Types;
using System;
using System.Threading.Tasks;

namespace ZALTEVAN.Core
{
  public static class RetryFilterExtensions
  {
    public static Filter<T, R, T, R> WithRetry<T, R>(this Filter<T, R, T, R> filter, int max_retries, TimeSpan[] delays)
    {
      // The Retry stage is appended after the existing filter, so it sits closer to the service
      // than that filter does.
      return filter.AndThen(new Retry<T, R>(max_retries, delays));
    }
    public static IService<T, R> WithRetry<T, R>(this IService<T, R> srv, int max_retries, TimeSpan[] delays)
    {
      // The Retry stage is placed in front of srv, so each call passes through it before reaching
      // the service.
      return new Retry<T, R>(max_retries, delays).AndThen(srv);
    }

    public static Filter<T, R, T, R> WithRetry<T, R>(this Filter<T, R, T, R> filter, ShouldRetryPolicy retry_policy)
    {
      return filter.AndThen(new Retry<T, R>(retry_policy));
    }

    public static IService<T, R> WithRetry<T, R>(this IService<T, R> srv, ShouldRetryPolicy retry_policy)
    {
      return new Retry<T, R>(retry_policy).AndThen(srv);
    }

    public static Task<R> InvokeWithRetry<T, R>(this IService<T, R> srv, T req, int max_retries, TimeSpan[] delays)
    {
      // A new Retry stage and composed service are built on every call and used only for this one
      // request.
      return new Retry<T, R>(max_retries, delays).AndThen(srv).Apply(req);
    }

    public static Task<R> InvokeWithRetry<T, R>(this IService<T, R> srv, T req, ShouldRetryPolicy retry_policy)
    {
      return new Retry<T, R>(retry_policy).AndThen(srv).Apply(req);
    }
  }

  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Interface)]
  public class ServiceAttribute : Attribute
  {
    public string ServiceName { get; set; }
    public string ServiceRoute { get; set; }
  }

  public static class ServiceAttributesExtensions
  {
    public static string ServiceName(this IService me)
    {
      var classAttributes = me.GetType();
      // GetCustomAttributes(true) also returns attributes inherited from base classes, and the
      // first ServiceAttribute found wins. The result is null when there is none.
      foreach(var attr in classAttributes.GetCustomAttributes(true))
      {
        if (attr is ServiceAttribute)
        {
          var svcAttr = attr as ServiceAttribute;
          return svcAttr.ServiceName;
        }
      }
      return null;
    }

    public static string ServiceRoute(this IService me)
    {
      var classAttributes = me.GetType();
      // This is the same lookup as ServiceName, but it returns the route instead.
      foreach (var attr in classAttributes.GetCustomAttributes(true))
      {
        if (attr is ServiceAttribute)
        {
          var svcAttr = attr as ServiceAttribute;
          return svcAttr.ServiceRoute;
        }
      }
      return null;
    }
  }
}
