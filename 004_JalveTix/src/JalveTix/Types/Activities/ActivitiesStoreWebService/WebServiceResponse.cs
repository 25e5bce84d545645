namespace JalveTix.Types.Activities.ActivitiesStoreWebService
{
    /// <summary>
    /// Represents a generic web service response
    /// </summary>
    public class WebServiceResponse
    {
        /// <summary>
        /// Indicates if the operation was succesful
        /// </summary>
        public bool Success;

        /// <summary>
        /// Indicates result of the request
        /// </summary>
        public string Result;

        /// <summary>
        /// Indicates exception reason (if any)
        /// </summary>
        public string Reason;

        /// <summary>
        /// Indicates exception reason code (if any)
        /// </summary>
        public string ReasonCode;
    }
}
