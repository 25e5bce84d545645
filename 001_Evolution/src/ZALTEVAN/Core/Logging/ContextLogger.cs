/*
 * Wraps an ILogger and prefixes each line with '[context] ' when a context is set; every
 * CreateContext returns a new wrapper over the same inner logger, so all contexts write to one
 * sink.
 */
namespace ZALTEVAN.Core.Logging
{
    /// <summary>
    /// Gives a plain ILogger the IContextLogger form (AsContextLogger): each context prefixes its
    /// lines with its dotted name.
    /// </summary>
    public class ContextLogger : IContextLogger
    {
        private readonly ILogger _logger;
        private readonly string _context;

        public ContextLogger(ILogger logger, string context = null)
        {
            _logger = logger;
            _context = context;
        }

        public IContextLogger CreateContext(string name)
        {
            // Example: context 'engine' followed by CreateContext("step") logs '[engine.step]
            // text'.
            return new ContextLogger(_logger, string.IsNullOrEmpty(_context) ? name : _context + "." + name);
        }

        private string Line(string text)
        {
            // With no context, the text passes through unchanged.
            return string.IsNullOrEmpty(_context) ? text : string.Format("[{0}] {1}", _context, text);
        }

        public void Trace(string sTexto) { _logger.Trace(Line(sTexto)); }
        public void Debug(string sTexto) { _logger.Debug(Line(sTexto)); }
        public void Info(string sTexto) { _logger.Info(Line(sTexto)); }
        public void Warning(string sTexto) { _logger.Warning(Line(sTexto)); }
        public void Error(string sTexto) { _logger.Error(Line(sTexto)); }
    }
}
