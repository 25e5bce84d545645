using System;

namespace ZALTEVAN.Core.Logging
{
    /// <summary>
    /// Format-string forms of the ILogger levels: string.Format, then the plain call.
    /// </summary>
    public static class LoggerFormatExtensions
    {
        public static void Trace(this ILogger logger, string format, params object[] args)
        {
            logger.Trace(string.Format(format, args));
        }

        public static void Debug(this ILogger logger, string format, params object[] args)
        {
            logger.Debug(string.Format(format, args));
        }

        public static void Info(this ILogger logger, string format, params object[] args)
        {
            logger.Info(string.Format(format, args));
        }

        public static void Warning(this ILogger logger, string format, params object[] args)
        {
            logger.Warning(string.Format(format, args));
        }

        public static void Error(this ILogger logger, string format, params object[] args)
        {
            logger.Error(string.Format(format, args));
        }

        /// <summary>
        /// Logs the exception's type and message at trace level under the given context, and its
        /// stack trace when withStack is set.
        /// </summary>
        public static void TraceException(this ILogger logger, Exception ex, string context, bool withStack)
        {
            logger.Trace(string.Format("{0}: {1}: {2}", context, ex.GetType().FullName, ex.Message));
            if (withStack)
            {
                logger.Trace(string.Format("  {0}", ex.StackTrace));
            }
        }
    }
}
