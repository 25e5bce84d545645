namespace ZALTEVAN.Core.Logging
{
    /// <summary>
    /// Hands out loggers by source name (a diagnostics area or a class name).
    /// </summary>
    public interface ILoggerFactory
    {
        ILogger Create(string source);
        ILogger Create<T>();
    }
}
