/*
 * Forwards success and failure marks for a request to one metered instance, so each reported
 * outcome moves that instance's SLA score.
 */
namespace ZALTEVAN.Core
{
    public class OfferedServiceContext : IOfferedServiceContext
    {
        // variables  
        private MeteredServiceInstance _instance;

        // constructor
        public OfferedServiceContext(MeteredServiceInstance instance)
        {
            _instance = instance;
        }

        // mark a failed request
        public void MarkFailure()
        {
            _instance.OnFailed();
        }

        // mark a successful request
        public void MarkSuccess()
        {
            _instance.OnSucceeded();
        }
    }
}
