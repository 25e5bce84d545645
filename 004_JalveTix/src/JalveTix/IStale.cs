namespace JalveTix
{
    /// <summary>
    /// Represents a Stale type.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IStale<out T>
    {
        /// <summary>
        /// Indicates if it has become stale
        /// </summary>
        bool IsStale { get; }

        /// <summary>
        /// Contains the the update type.
        /// </summary>
        T Update { get; }
    }
}
