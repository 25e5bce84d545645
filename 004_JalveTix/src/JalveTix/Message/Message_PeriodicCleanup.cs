namespace JalveTix.Message
{
    /// <summary>
    /// Represents a request to perform Periodic Cleanup in a service
    /// </summary>
    public class PeriodicCleanupRequest : ZALTEVAN.Core.Message.IMessage
    {
        public PeriodicCleanupRequest()
        {

        }
    }

    /// <summary>
    /// Carries no data; the type alone signals the outcome of a cleanup request.
    /// </summary>
    public class PeriodicCleanupResult : ZALTEVAN.Core.Message.IMessage
    {
        public PeriodicCleanupResult()
        {

        }
    }
}
