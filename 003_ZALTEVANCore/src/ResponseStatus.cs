/*
 * Carries a response's status for data contract serialization: an error code and message, a retry
 * hint, a stack trace, a list of field errors and further details.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZALTEVAN.Core
{
    [DataContract]
    public class ResponseStatus
    {
        [DataMember(Order = 1)]
        public string ErrorCode { get; set; }

        [DataMember(Order = 2)]
        public string Message { get; set; }

        /// <summary>
        /// Null means no retry answer was given, apart from true or false.
        /// </summary>
        [DataMember(Order = 3)]
        public bool? CanRetry { get; set; }

        [DataMember(Order = 4)]
        public string StackTrace { get; set; }

        [DataMember(Order = 5)]
        public List<ResponseError> Errors { get; set; }

        [DataMember(Order = 6)]
        public string Details { get; set; }

        [DataMember(Order = 7)]
        public string SerializedException { get; set; }

        /// <summary>
        /// The parameterless constructor leaves every member null.
        /// </summary>
        public ResponseStatus() { }
        public ResponseStatus(string errorCode)
        {
            ErrorCode = errorCode;
        }

        public ResponseStatus(string errorCode, string message)
        {
            ErrorCode = errorCode;
            Message = message;
        }
    }
}
