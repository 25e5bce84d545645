/*
 * Adapts a delegate into an event filter: IsValid calls the stored delegate for every event and
 * returns its answer.
 */
using System;

namespace ZALTEVAN.Core.Logging
{
    public class LoggerFilter : ILogEventFilter
    {
        Func<LogEvent, Boolean> _func;

        public LoggerFilter(Func<LogEvent, Boolean> func)
        {
            _func = func;
        }

        public Boolean IsValid(LogEvent it)
        {
            return _func(it);
        }
    }
}
