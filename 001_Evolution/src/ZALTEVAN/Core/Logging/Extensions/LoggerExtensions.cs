using System;

namespace ZALTEVAN.Core.Logging.Extensions
{
    public static class LoggerExtensions
    {
        private static readonly DummyLoggerAdapter _dummy = new DummyLoggerAdapter();

        /// <summary>
        /// The logger itself, or one that writes nothing when it is null.
        /// </summary>
        public static ILogger Safe(this ILogger logger)
        {
            return logger ?? _dummy;
        }

        public static ILoggerGuard CreateGuard(this ILogger logger, string name)
        {
            return new LoggerGuard(logger, name);
        }

        /// <summary>
        /// Runs the action under a new guard: success discards its lines, an exception dumps them
        /// and is rethrown when rethrow is set.
        /// </summary>
        public static void WithGuard(this ILogger logger, string name, Action<ILoggerGuard> action, bool rethrow)
        {
            using (var guard = new LoggerGuard(logger, name))
            {
                try
                {
                    action(guard);
                    guard.Discard();
                }
                catch (Exception e)
                {
                    guard.DumpException(e);
                    guard.Trace(string.Format("    {0}", e.StackTrace));
                    if (rethrow)
                        throw;
                }
            }
        }

        /// <summary>
        /// As WithGuard, returning the function's result; an exception is always rethrown.
        /// </summary>
        public static T WithGuard<T>(this ILogger logger, string name, Func<ILoggerGuard, T> func)
        {
            using (var guard = new LoggerGuard(logger, name))
            {
                try
                {
                    var r = func(guard);
                    guard.Discard();
                    return r;
                }
                catch (Exception e)
                {
                    guard.DumpException(e);
                    guard.Trace(string.Format("    {0}", e.StackTrace));
                    throw;
                }
            }
        }

        /// <summary>
        /// On a guard: dumps it with the exception. Otherwise traces the exception's type and
        /// message. The stack trace follows when withStack is set.
        /// </summary>
        public static void TraceException(this ILogger logger, Exception ex, bool withStack)
        {
            var guard = logger as ILoggerGuard;
            if (guard != null)
                guard.DumpException(ex);
            else
                logger.Trace(string.Format("{0}: {1}", ex.GetType().FullName, ex.Message));
            if (withStack)
                logger.Trace(string.Format("    {0}", ex.StackTrace));
        }

        public static IContextLogger AsContextLogger(this ILogger logger)
        {
            return logger as IContextLogger ?? new ContextLogger(logger.Safe());
        }
    }
}
