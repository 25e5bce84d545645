namespace ZALTEVAN.Core.Logging
{
    /// <summary>
    /// Logger that can hand out a child logger for a named context (a service, a workflow).
    /// </summary>
    public interface IContextLogger : ILogger
    {
        IContextLogger CreateContext(string name);
    }
}
