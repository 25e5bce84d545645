namespace Evolution.Platform.Core
{
    /// <summary>
    /// Used to uniquely identify a correlation between a request and potentially many sub-requests.
    /// </summary>
    public interface IHaveCorrelationIdGetter
    {
        /// <summary>
        /// Read-only view of the correlation id.
        /// </summary>
        string CorrelationId { get; }
    }
}
