namespace JalveTix.Settings
{
    /// <summary>
    /// Log levels of the logger settings; the values equal ZALTEVAN.Core.Logging.LogEventLevel,
    /// since the log filter compares the ints.
    /// </summary>
    public enum LogLevels
    {
        debug = 0,
        trace = 1,
        info = 2,
        warning = 3,
        error = 4
    }
}
