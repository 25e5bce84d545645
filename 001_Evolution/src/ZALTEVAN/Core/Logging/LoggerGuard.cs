using System;
using System.Collections.Generic;

namespace ZALTEVAN.Core.Logging
{
    /// <summary>
    /// Buffers the lines of one named operation over another logger.
    /// Discard drops the buffered lines (success) and starts a fresh buffer, so a guard can be
    /// shared by successive operations. DumpException writes the failure, then the buffered lines at
    /// their own levels, and from then on lets lines through until the next Discard (so a stack
    /// trace logged after it is seen). Dispose writes what is still buffered as a failed operation.
    /// </summary>
    public class LoggerGuard : ILoggerGuard
    {
        private readonly ILogger _logger;
        private readonly string _name;
        private readonly List<KeyValuePair<LogEventLevel, string>> _lines = new List<KeyValuePair<LogEventLevel, string>>();
        private readonly object _lock = new object();
        private bool _failed;
        private bool _disposed;

        public LoggerGuard(ILogger logger, string name)
        {
            _logger = logger;
            _name = name;
        }

        public string Name { get { return _name; } }

        public void Trace(string sTexto) { Add(LogEventLevel.Trace, sTexto); }
        public void Debug(string sTexto) { Add(LogEventLevel.Debug, sTexto); }
        public void Info(string sTexto) { Add(LogEventLevel.Info, sTexto); }
        public void Warning(string sTexto) { Add(LogEventLevel.Warning, sTexto); }
        public void Error(string sTexto) { Add(LogEventLevel.Error, sTexto); }

        private void Add(LogEventLevel level, string text)
        {
            lock (_lock)
            {
                if (_failed)
                    Write(level, text);
                else
                    _lines.Add(new KeyValuePair<LogEventLevel, string>(level, text));
            }
        }

        public void Discard()
        {
            lock (_lock)
            {
                _lines.Clear();
                _failed = false;
            }
        }

        public void DumpException(Exception ex)
        {
            lock (_lock)
            {
                var cause = ex == null ? null : ex.GetOriginalException();
                Write(LogEventLevel.Error, string.Format("failed: {0}: {1}",
                    cause == null ? "(no exception)" : cause.GetType().FullName, cause == null ? "" : cause.Message));
                Flush();
                _failed = true;
            }
        }

        public void Dispose()
        {
            lock (_lock)
            {
                if (_disposed) return;
                _disposed = true;
                if (_lines.Count > 0)
                {
                    Write(LogEventLevel.Warning, "did not complete");
                    Flush();
                }
            }
        }

        private void Flush()
        {
            foreach (var line in _lines)
                Write(line.Key, line.Value);
            _lines.Clear();
        }

        private void Write(LogEventLevel level, string text)
        {
            if (_logger == null) return;
            var line = string.Format("[{0}] {1}", _name, text);
            switch (level)
            {
                case LogEventLevel.Debug: _logger.Debug(line); break;
                case LogEventLevel.Trace: _logger.Trace(line); break;
                case LogEventLevel.Info: _logger.Info(line); break;
                case LogEventLevel.Warning: _logger.Warning(line); break;
                default: _logger.Error(line); break;
            }
        }
    }
}
