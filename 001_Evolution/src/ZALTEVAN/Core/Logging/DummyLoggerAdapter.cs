namespace ZALTEVAN.Core.Logging
{
    /// <summary>
    /// Logger that writes nothing; what Safe() gives for a missing logger.
    /// </summary>
    public class DummyLoggerAdapter : IContextLogger
    {
        public void Trace(string sTexto) { }
        public void Debug(string sTexto) { }
        public void Info(string sTexto) { }
        public void Warning(string sTexto) { }
        public void Error(string sTexto) { }

        public IContextLogger CreateContext(string name)
        {
            return this;
        }
    }
}
