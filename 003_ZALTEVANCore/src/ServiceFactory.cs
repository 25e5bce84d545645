/*
 * Wraps functions and services as IService<T, R> instances and controls the SynchronizationContext
 * around calls. ServiceFactory<T, R>.FromFunction wraps a delegate in ServiceDelegate, which turns
 * synchronous throws into a failed task. AsWithoutSC builds such a delegate that calls the wrapped
 * service inside NoSynchronizationContextScope. That scope clears the current context on Enter and
 * puts the saved one back on Dispose.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using JalveTix.Query;

namespace ZALTEVAN.Core
{
  public static class ServiceExtensionMethods
  {
    public static IService<T, R> AsWithoutSC<T, R>(this IService<T, R> serv)
    {
      IService<T, R> function_service = ServiceFactory<T, R>.FromFunction(t =>
      {
        // The context is cleared only while serv.Apply runs synchronously, and it is restored as
        // soon as Apply returns its task, not when the task completes. Awaits started during that
        // call find no context to resume on.
        using (NoSynchronizationContextScope.Enter())
        {
          return serv.Apply(t);
        }
      });
      return function_service;
    }

    public static IService<T, R> AsService<T, R>(this IService<T, R> serv)
    {
      // Returns the same instance unchanged.
      return serv;
    }
  }

  public class ServiceFactory<T, R>
  {
    public class ServiceDelegate : IService<T, R>
    {
      Func<T, Task<R>> _factory_fn;
      internal ServiceDelegate(Func<T, Task<R>> factory_fn)
      {
        _factory_fn = factory_fn;
      }

      public Task<R> Apply(T t)
      {
        try {
          // A throw from the delegate before it produces a task is caught and passed to
          // TaskFailed.FromException<R>, so Apply returns a task in that case instead of throwing.
          return _factory_fn(t);
        }
        catch (Exception ex)
        {
          return TaskFailed.FromException<R>(ex);
        }
      }

      /// <summary>
      /// Dispose does nothing, so the wrapped delegate is left as it is.
      /// </summary>
      public void Dispose() { }
    }

    public static IService<T, R> FromFunction(Func<T, Task<R>> factory_fn)
    {
      return new ServiceDelegate(factory_fn);
    }
  }

  public class ServiceFactory : IServiceFactory
  {
    public IService<T, R> FromFunction<T, R>(Func<T, Task<R>> factory_fn)
    {
      return ServiceFactory<T, R>.FromFunction(factory_fn);
    }

    public void Dispose() { }
  }

  public static class ServiceFactoryExtensions
  {
    public static IService<T, R> CreateService<T, R>(this IServiceFactory<T, R> factory)
    {
      // Synchronous counterpart of CreateServiceAsync: the factory's task is passed through
      // Tasks.NoSCResult to get the service.
      return Tasks.NoSCResult(factory.Apply());
    }

    public static Task<IService<T, R>> CreateServiceAsync<T, R>(this IServiceFactory<T, R> factory)
    {
      return factory.Apply();
    }
  }

  public static class NoSynchronizationContextScope
  {
    public static Disposable Enter()
    {
      // The current context is captured before clearing so Dispose can restore it. Nested scopes
      // end up correct only if they are disposed in reverse order of entry.
      SynchronizationContext context = SynchronizationContext.Current;
      SynchronizationContext.SetSynchronizationContext(null);
      return new Disposable(context);
    }

    public struct Disposable : IDisposable
    {
      readonly SynchronizationContext _synchronizationContext;

      public Disposable(SynchronizationContext synchronizationContext)
      {
        _synchronizationContext = synchronizationContext;
      }

      public void Dispose()
      {
        // Dispose restores whatever was current at Enter, including null. It sets the context of
        // the thread running Dispose, so that should be the thread that called Enter.
        SynchronizationContext.SetSynchronizationContext(_synchronizationContext);
      }
    }
  }
}
