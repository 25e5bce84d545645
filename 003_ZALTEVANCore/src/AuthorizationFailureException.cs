/*
 * Holds the list of requirements that an authorization check failed and keeps that list when the
 * exception is binary-serialized and deserialized. Both public constructors pass false as the
 * second base argument.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZALTEVAN.Core
{
    [Serializable]
    public class AuthorizationFailureException : ServiceException
    {
        public List<string> FailedRequirements { get; set; }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)  {
                base.GetObjectData(info, context);
                info.AddValue("FailedRequirements", FailedRequirements);
                
        }
        public AuthorizationFailureException(SerializationInfo info, StreamingContext context) : base(info,context)
        {
            //Store the properties
            if (info != null)
            {
                // The value is read back under the same key that GetObjectData writes. If the
                // stored list was null, the property stays null.
                FailedRequirements = (List<string>)info.GetValue("FailedRequirements", typeof(List<string>));
            }
        }
        public AuthorizationFailureException()
            : base("AuthorizationFailure failed",false) {
                FailedRequirements = new List<string>();
        }
        /// <summary>
        /// The requirements are joined with commas into the message. For example, ["read","admin"]
        /// gives "AuthorizationFailure failed following requirements: read,admin". A null list
        /// throws in String.Join before the constructor body runs.
        /// </summary>
        public AuthorizationFailureException(List<string> failed_requeriments)
            : base(String.Format("AuthorizationFailure failed following requirements: {0}",String.Join(",",failed_requeriments)),false) {
                // The list is copied, so later changes to the caller's list do not show up in the
                // exception.
                FailedRequirements = new List<string>(failed_requeriments);
        }
    }
}
