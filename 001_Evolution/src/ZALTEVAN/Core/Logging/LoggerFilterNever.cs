/*
 * Rejects every event, so a logger using it writes nothing.
 */
namespace ZALTEVAN.Core.Logging
{
    public class LoggerFilterNever : ILogEventFilter
    {
        public bool IsValid(LogEvent it)
        {
            return false;
        }
    }
}
