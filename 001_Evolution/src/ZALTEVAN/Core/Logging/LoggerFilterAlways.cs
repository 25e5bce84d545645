/*
 * Accepts every event, whatever its level or message.
 */
namespace ZALTEVAN.Core.Logging
{
    public class LoggerFilterAlways : ILogEventFilter
    {
        public bool IsValid(LogEvent it)
        {
            return true;
        }
    }
}
