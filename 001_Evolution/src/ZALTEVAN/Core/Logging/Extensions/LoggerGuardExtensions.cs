/*
 * Formats objects into trace messages and wraps asynchronous work or services in a logger guard.
 * The TraceObject overloads pretty-print through one shared TraceSettings instance and write the
 * text at Trace level. WithGuardAsync and XService follow one pattern: run the work, call Discard
 * on the guard when it succeeds, and on failure hand the exception and its stack trace to the
 * guard, then rethrow so callers still see the original exception.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.Reflection;
using Minimod.PrettyPrint;

namespace ZALTEVAN.Core.Logging.Extensions
{
    /// <summary>
    /// Pretty-printer settings for trace output: members holding null are left out and the text
    /// stays on one line, so each traced object fits in one log entry.
    /// </summary>
    public class TraceSettings : PrettyPrintMinimod.Settings
    {
        public TraceSettings()
        {
            OmitNullMembers(true);
            PreferMultiline(false);
        }
    }

    public static class LoggerGuardExtensions45
    {
        static readonly PrettyPrintMinimod.Settings settings = new TraceSettings();

        /// <summary>
        /// Prints the object as a trace message
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="logger"></param>
        /// <param name="subject"></param>
        public static void TraceObject<T>(this ILogger logger, T subject)
        {
            var json = subject.PrettyPrint(settings);
            // The label is the compile-time T, so a value passed through a variable typed as a
            // base class is named after that base class.
            logger.Trace(String.Format("object of Type {0}: {1}", typeof(T).Name, json));
        }

        /// <summary>
        /// A subject whose static type is object binds here rather than to the generic overload, so
        /// the label comes from the runtime type through GetType.
        /// </summary>
        public static void TraceObject(this ILogger logger, Object subject)
        {
            var json = subject.PrettyPrint(settings);
            logger.Trace(String.Format("object of Type {0}: {1}", subject.GetType().Name, json));
        }

        public static void TraceObject<TSource, TProperty>(
            this ILogger logger,
            TSource source,
            Expression<Func<TSource, TProperty>> propertyLambda)
        {
            Type type = typeof(TSource);

            // A method call such as x => x.GetName() is not a MemberExpression, and neither is a
            // property read wrapped in a boxing Convert node, so both take this branch and nothing
            // is printed.
            var member = propertyLambda.Body as MemberExpression;

            if (member == null)
            {
                logger.Warning(String.Format("Expression '{0}' refers to a method, not a property.", propertyLambda.ToString()));
                return;
            }

            // A field access is also a MemberExpression, but its Member is a FieldInfo, so x =>
            // x.someField passes the first check and stops here.
            var propInfo = member.Member as PropertyInfo;

            if (propInfo == null)
            {
                logger.Trace(String.Format("Expression '{0}' refers to a field, not a property.", propertyLambda.ToString()));
                return;
            }

            // Accepts TSource itself or any subclass of the type the property was reflected from;
            // any other type logs a trace line and returns.
            if (type != propInfo.ReflectedType &&
                !type.IsSubclassOf(propInfo.ReflectedType))
            {
                logger.Trace(String.Format("Expression '{0}' refers to a property that is not from type {1}.", propertyLambda.ToString(), type));
                return;
            }

            var json = source.PrettyPrint(settings);
            logger.Trace(String.Format("{0}: {1}", propInfo.Name, json));
        }

        /// <summary>
        /// This method will create a new guard and provide to the
        /// function which will use in order to describe the operation
        /// 
        /// The guard will take care to report on every request whether
        /// it was successful or not
        /// 
        /// This is intended to be used as a response handler
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="logger"></param>
        /// <param name="name"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public static async Task<T> WithGuardAsync<T>(this ILogger logger, String name, Func<ILoggerGuard, Task<T>> func)
        {
            // The guard is disposed on leaving the using block, whether Discard ran or the
            // exception was logged and rethrown.
            using(var guard = new LoggerGuard(logger, name))
            {
                try
                {
                    // Task.Run starts func on the thread pool, and the continuation passed to Then
                    // calls Discard and returns r unchanged; a failure from func or its task
                    // surfaces at the await and reaches the catch.
                    return await Task.Run(() => func(guard).Then(r => { guard.Discard(); return r; }));
                }
                catch (Exception e)
                {
                    // The exception goes to the guard first, then its stack trace indented by four
                    // spaces; the bare throw keeps the original stack.
                    guard.DumpException(e);
                    guard.Trace(String.Format("    {0}", e.StackTrace));

                    throw;
                }
            }
        }

        public static async Task WithGuardAsync(this ILogger logger, String name, Func<ILoggerGuard, Task> func)
        {
            using (var guard = new LoggerGuard(logger, name))
            {
                try
                {
                    await Task.Run(() => func(guard).Then(() => guard.Discard()));
                }
                catch (Exception e)
                {
                    guard.DumpException(e);
                    guard.Trace(String.Format("    {0}", e.StackTrace));

                    throw;
                }
            }
        }

        public static IService<T, R> WithLogGuard<T, R>(this IService<T, R> service, String name, IContextLogger logger)
        {
            // One guard is created here and held by the wrapper for its whole life, so every Apply
            // call reports through this same guard.
            var r = new XService<T, R>(service, new LoggerGuard(logger, name));

            return r;
        }
    }

    public class XService<T, R> : IService<T, R>
    {
        IService<T, R> _service;
        ILoggerGuard _guard;

        public XService(IService<T, R> srv, ILoggerGuard guard)
        {
            _service = srv;
            _guard = guard;
        }

        public async Task<R> Apply(T req)
        {
            try
            {
                var r = await _service.Apply(req);
                // Discard is reached only after the inner Apply completed without throwing.
                _guard.Discard();

                return r;
            }
            catch (Exception e)
            {
                _guard.DumpException(e);
                _guard.Trace(String.Format("    {0}", e.StackTrace));

                throw;
            }
        }

        public void Dispose()
        {
            _service.Dispose();
        }
    }
}
