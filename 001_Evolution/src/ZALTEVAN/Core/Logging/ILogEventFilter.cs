/*
 * Filter contract that decides through IsValid whether a LogEvent is valid.
 */
namespace ZALTEVAN.Core.Logging
{
    public interface ILogEventFilter
    {
        bool IsValid(LogEvent it);
    }
}
