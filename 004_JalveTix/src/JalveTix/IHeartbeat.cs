namespace JalveTix
{
    /// <summary>
    /// Represents a heartbeat type.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IHeartbeat<out T>
    {
        /// <summary>
        /// Indicates if this is an apparent heartbeat message.
        /// </summary>
        bool IsHeartbeat { get; }

        /// <summary>
        /// Contains the update of the heartbeat type.
        /// </summary>
        T Update { get; }
    }
}
