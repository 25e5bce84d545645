/*
 * Log severity levels, declared from Debug through Error.
 */
using ZALTEVAN.Core;

namespace ZALTEVAN.Core.Logging
{ 
    public enum LogEventLevel
    {        
        Debug,
        Trace,
        Info,
        Warning,
        Error
    }
}
