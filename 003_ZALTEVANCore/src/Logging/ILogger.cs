namespace ZALTEVAN.Core.Logging
{
    /// <summary>
    /// Plain text logger, one method per level. Format-string forms are extension methods
    /// (LoggerFormatExtensions), so implementers only write these five.
    /// </summary>
    public interface ILogger
    {
        void Trace(string sTexto);
        void Debug(string sTexto);
        void Info(string sTexto);
        void Warning(string sTexto);
        void Error(string sTexto);
    }
}
