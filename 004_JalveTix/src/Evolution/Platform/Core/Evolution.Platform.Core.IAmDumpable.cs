namespace Evolution.Platform.Core
{
    /// <summary>
    /// Interface describing that the object may be dumped to a log
    /// </summary>
    public interface IAmDumpable
    {
        /// <summary>
        /// Returns an object to write to a log.
        /// </summary>
        object GetDump();
    }
}
