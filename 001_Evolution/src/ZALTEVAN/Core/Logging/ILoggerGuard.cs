using System;

namespace ZALTEVAN.Core.Logging
{
    /// <summary>
    /// The log of one operation. Lines are held back: Discard marks the operation successful and
    /// drops them; DumpException, or Dispose without Discard, writes them out as a failed operation.
    /// </summary>
    public interface ILoggerGuard : ILogger, IDisposable
    {
        void Discard();
        void DumpException(Exception ex);
    }
}
