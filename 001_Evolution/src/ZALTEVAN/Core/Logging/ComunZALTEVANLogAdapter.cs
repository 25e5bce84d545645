/*
 * Appends formatted lines to one file and rotates it by size; contexts made with CreateContext
 * share the parent's file, level and rotation settings. Write filters by level and encodes the
 * line outside the lock, then under the lock checks the size, rotates when needed and appends
 * through a fresh FileStream. The private constructor clamps the limits and creates the folder, so
 * the first write does not need the folder to exist beforehand.
 */
using System;
using System.IO;
using System.Text;

namespace ZALTEVAN.Core.Logging
{
    /// <summary>
    /// Rotating file logger: one line per message ("yyyy-MM-dd HH:mm:ss[.fff] LEVEL text") appended
    /// to logs_filename. Levels follow LogEventLevel (0 debug, 1 trace, 2 info, 3 warning, 4 error);
    /// messages below log_level are dropped. When a line would take the file past logBytes, the file
    /// becomes name.1 (name.1 becomes name.2, ...) and a new one is started; at most maxLogNum files
    /// are kept, the current one included.
    /// </summary>
    public class ComunZALTEVANLogAdapter : IContextLogger
    {
        /// <summary>
        /// Static, so every instance in the process, whatever its file, writes and rotates one at a
        /// time; it does not coordinate with other processes.
        /// </summary>
        private static readonly object _lock = new object();
        private readonly string _filename;
        private readonly int _log_level;
        private readonly bool _show_milliseconds;
        private readonly int _max_log_num;
        private readonly long _log_bytes;
        private readonly string _context;

        public ComunZALTEVANLogAdapter(string logs_filename, int log_level, bool show_milliseconds = true, int maxLogNum = 50, int logBytes = 1024 * 1024 * 10)
            : this(logs_filename, log_level, show_milliseconds, maxLogNum, logBytes, null)
        {
        }

        private ComunZALTEVANLogAdapter(string logs_filename, int log_level, bool show_milliseconds, int maxLogNum, long logBytes, string context)
        {
            if (string.IsNullOrEmpty(logs_filename)) throw new ArgumentNullException("logs_filename");
            _filename = Path.GetFullPath(logs_filename);
            _log_level = log_level;
            _show_milliseconds = show_milliseconds;
            // Clamped to 1: a maxLogNum of 0 or less keeps only the current file, and rotation
            // deletes it.
            _max_log_num = Math.Max(1, maxLogNum);
            // Clamped to at least 1 byte; with very small limits, every write to a non-empty file
            // starts a new one.
            _log_bytes = Math.Max(1, logBytes);
            _context = context;

            // CreateDirectory does nothing if the folder already exists.
            var dir = Path.GetDirectoryName(_filename);
            if (!string.IsNullOrEmpty(dir))
                Directory.CreateDirectory(dir);
        }

        public IContextLogger CreateContext(string name)
        {
            // Context names nest with dots: context 'wf' followed by CreateContext("step") gives
            // 'wf.step'.
            return new ComunZALTEVANLogAdapter(_filename, _log_level, _show_milliseconds, _max_log_num, _log_bytes,
                string.IsNullOrEmpty(_context) ? name : _context + "." + name);
        }

        public void Debug(string sTexto) { Write(LogEventLevel.Debug, sTexto); }
        public void Trace(string sTexto) { Write(LogEventLevel.Trace, sTexto); }
        public void Info(string sTexto) { Write(LogEventLevel.Info, sTexto); }
        public void Warning(string sTexto) { Write(LogEventLevel.Warning, sTexto); }
        public void Error(string sTexto) { Write(LogEventLevel.Error, sTexto); }

        private void Write(LogEventLevel level, string text)
        {
            // Example: a log_level of 2 keeps Info, Warning and Error and drops Debug (0) and
            // Trace (1).
            if ((int)level < _log_level)
                return;

            var now = DateTime.Now;
            // {1,-7} pads the upper-case level to seven characters so the texts line up; WARNING
            // fills it exactly.
            var line = string.Format("{0} {1,-7} {2}{3}{4}",
                now.ToString(_show_milliseconds ? "yyyy-MM-dd HH:mm:ss.fff" : "yyyy-MM-dd HH:mm:ss"),
                level.ToString().ToUpperInvariant(),
                string.IsNullOrEmpty(_context) ? "" : "[" + _context + "] ",
                text,
                Environment.NewLine);
            // Sized in UTF-8 bytes, the same unit as the file length and logBytes.
            var bytes = Encoding.UTF8.GetBytes(line);

            lock (_lock)
            {
                var info = new FileInfo(_filename);
                if (info.Exists && info.Length > 0 && info.Length + bytes.Length > _log_bytes)
                    Rotate();

                // Opened for each write and closed at once; ReadWrite sharing lets other handles
                // open the file while it grows.
                using (var fs = new FileStream(_filename, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }
            }
        }

        private void Rotate()
        {
            // The oldest kept file (name.(max-1)) is dropped, the others move up by one.
            var oldest = RotatedName(_max_log_num - 1);
            // With maxLogNum 3: name.2 is deleted, name.1 moves to name.2, and the current file
            // becomes name.1.
            if (_max_log_num > 1 && File.Exists(oldest))
                File.Delete(oldest);
            // Runs from the highest index down, so each move lands on a name that has already been
            // vacated.
            for (int i = _max_log_num - 2; i >= 1; i--)
            {
                var from = RotatedName(i);
                if (File.Exists(from))
                    File.Move(from, RotatedName(i + 1));
            }
            // With only one file allowed there is nowhere to move it, so the current file is
            // deleted and the next write starts it anew.
            if (_max_log_num > 1)
                File.Move(_filename, RotatedName(1));
            else
                File.Delete(_filename);
        }

        private string RotatedName(int n)
        {
            return _filename + "." + n;
        }
    }
}
