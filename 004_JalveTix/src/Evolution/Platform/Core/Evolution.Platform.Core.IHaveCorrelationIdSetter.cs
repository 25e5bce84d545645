namespace Evolution.Platform.Core
{
    /// <summary>
    /// Used to uniquely identify a correlation between a request and potentially many sub-requests.
    /// </summary>
    public interface IHaveCorrelationIdSetter
    {
        /// <summary>
        /// Write-only view of the correlation id.
        /// </summary>
        string CorrelationId { set; }
    }
}
