/*
 * Writes each message to the console as one line prefixed with its level name; Error and Warning
 * lines are colored red and yellow, and the other levels print in the current color.
 */
using ZALTEVAN.Core.Logging;
using System;

namespace JalveTix.TZ.Services
{
    public class ConsoleLoggerAdapter : ILogger
    {
        public void Trace(string sTexto)
        {
            Console.WriteLine(string.Format("Trace: {0}", sTexto));
        }

        public void Debug(string sTexto)
        {
            Console.WriteLine(string.Format("Debug: {0}", sTexto));
        }

        public void Error(string sTexto)
        {
            // Saves the current color and puts it back after the line, so later output is not left
            // red.
            var cc = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.WriteLine(string.Format("Error: {0}", sTexto));
            Console.ForegroundColor = cc;
        }

        public void Info(string sTexto)
        {
            Console.WriteLine(string.Format("Info: {0}", sTexto));
        }

        public void Warning(string sTexto)
        {
            var cc = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.WriteLine(string.Format("Warning: {0}", sTexto));
            Console.ForegroundColor = cc;
        }
    }
}
