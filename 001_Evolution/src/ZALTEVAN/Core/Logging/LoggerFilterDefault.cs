/*
 * Accepts events whose level is Info or later in LogEventLevel order.
 */
namespace ZALTEVAN.Core.Logging
{
    public class LoggerFilterDefault : ILogEventFilter
    {
        public bool IsValid(LogEvent it)
        {
            return it.Level >= LogEventLevel.Info;
        }
    }
}
