/*
 * Carries one message and its level to an event filter; Properties starts as an empty dictionary,
 * and the protected setters leave later changes to subclasses.
 */
using System.Collections.Generic;

namespace ZALTEVAN.Core.Logging
{
    public class LogEvent
    {
        public LogEventLevel Level { get; protected set; }
        public string Message { get; protected set; }

        public IReadOnlyDictionary<string, object> Properties { get; protected set; }

        public LogEvent(string message, LogEventLevel logLevel)
        {
            Message = message;
            Level = logLevel;
            Properties = new Dictionary<string, object>();
        }
    }
}
