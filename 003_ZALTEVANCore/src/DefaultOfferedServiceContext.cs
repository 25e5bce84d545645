namespace ZALTEVAN.Core
{
    /// <summary>
    /// Context whose marks are ignored.
    /// </summary>
    public class DefaultOfferedServiceContext : IOfferedServiceContext
    {
        // constructor
        public DefaultOfferedServiceContext()
        {
            
        }

        // mark a failed request
        public void MarkFailure()
        {
            
        }

        // mark a successful request
        public void MarkSuccess()
        {
            
        }
    }
}
