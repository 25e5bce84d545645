/*
 * Wraps another logger and forwards each message only when a filter accepts it. Every level method
 * builds a LogEvent from the text and its own level, asks the filter, and passes the text to the
 * same-level method of the inner logger. A null inner logger turns every call into a no-op.
 */
namespace ZALTEVAN.Core.Logging
{
    public class FilteredLogger : ILogger
    {
        protected ILogger _logger;
        protected ILogEventFilter _condition;

        public FilteredLogger(ILogger logger, ILogEventFilter condition)
        {
            _logger = logger;
            _condition = condition;          
        }

        public void Trace(string sTexto)
        {
            // The null check comes first and && short-circuits, so with no inner logger the event
            // is never built and the filter is never asked.
            if (_logger != null && _condition.IsValid(new LogEvent(sTexto, LogEventLevel.Trace)))
            {
                _logger.Trace(sTexto);
            }
        }

        public void Debug(string sTexto)
        {
            if (_logger != null && _condition.IsValid(new LogEvent(sTexto, LogEventLevel.Debug)))
            {
                _logger.Debug(sTexto);
            }
        }

        public void Error(string sTexto)
        {
            if (_logger != null && _condition.IsValid(new LogEvent(sTexto, LogEventLevel.Error)))
            {
                _logger.Error(sTexto);
            }
        }

        public void Info(string sTexto)
        {
            if (_logger != null && _condition.IsValid(new LogEvent(sTexto, LogEventLevel.Info)))
            {
                _logger.Info(sTexto);
            }
        }

        public void Warning(string sTexto)
        {
            if (_logger != null && _condition.IsValid(new LogEvent(sTexto, LogEventLevel.Warning)))
            {
                _logger.Warning(sTexto);
            }
        }
    }
}
