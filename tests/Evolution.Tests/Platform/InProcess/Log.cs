using System.Collections.Generic;
using ZALTEVAN.Core.Logging;

namespace Evolution.Tests.Platform.InProcess
{
    /// <summary>
    /// Keeps every line written to it as "Level: text".
    /// </summary>
    internal class Log : IContextLogger
    {
        public readonly List<string> Lines = new List<string>();

        public IContextLogger CreateContext(string name) { return this; }
        public void Trace(string sTexto) { lock (Lines) Lines.Add("Trace: " + sTexto); }
        public void Debug(string sTexto) { lock (Lines) Lines.Add("Debug: " + sTexto); }
        public void Info(string sTexto) { lock (Lines) Lines.Add("Info: " + sTexto); }
        public void Warning(string sTexto) { lock (Lines) Lines.Add("Warning: " + sTexto); }
        public void Error(string sTexto) { lock (Lines) Lines.Add("Error: " + sTexto); }
    }
}
