namespace Evolution.Platform.Core
{
    /// <summary>
    /// Used to uniquely identify a correlation between a request and potentially many sub-requests.
    /// </summary>
    public interface IHaveCorrelationId
    {
        /// <summary>
        /// Get and set form; the getter and setter are also split into separate interfaces.
        /// </summary>
        string CorrelationId { get; set; }
    }
}
