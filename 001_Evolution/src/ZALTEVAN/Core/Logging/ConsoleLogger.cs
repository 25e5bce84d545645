/*
 * Writes each message as one console line, 'Level: [context] text', with contexts nesting by dots
 * as CreateContext builds them. A static lock serializes all instances, so a coloured line and its
 * colour reset are not interleaved with other lines from this class.
 */
using System;

namespace ZALTEVAN.Core.Logging
{
    /// <summary>
    /// Writes every level to standard output, prefixed with the level and the context name when
    /// there is one; Error and Warning lines are coloured.
    /// </summary>
    public class ConsoleLogger : IContextLogger
    {
        private static readonly object _lock = new object();
        private readonly string _context;

        public ConsoleLogger()
        {
        }

        public ConsoleLogger(string context)
        {
            _context = context;
        }

        public IContextLogger CreateContext(string name)
        {
            // From a logger with no context the new one takes the plain name; below that, 'a'
            // followed by 'b' gives 'a.b'.
            return new ConsoleLogger(string.IsNullOrEmpty(_context) ? name : _context + "." + name);
        }

        public void Trace(string sTexto) { Write("Trace", sTexto, null); }
        public void Debug(string sTexto) { Write("Debug", sTexto, null); }
        public void Info(string sTexto) { Write("Info", sTexto, null); }
        public void Warning(string sTexto) { Write("Warning", sTexto, ConsoleColor.Yellow); }
        public void Error(string sTexto) { Write("Error", sTexto, ConsoleColor.Red); }

        private void Write(string level, string text, ConsoleColor? color)
        {
            var line = string.IsNullOrEmpty(_context)
                ? string.Format("{0}: {1}", level, text)
                : string.Format("{0}: [{1}] {2}", level, _context, text);
            lock (_lock)
            {
                if (color.HasValue)
                {
                    // The previous colour is restored after the line, so later output keeps
                    // whatever colour the console had.
                    var cc = Console.ForegroundColor;
                    Console.ForegroundColor = color.Value;
                    Console.WriteLine(line);
                    Console.ForegroundColor = cc;
                }
                else
                {
                    Console.WriteLine(line);
                }
            }
        }
    }
}
