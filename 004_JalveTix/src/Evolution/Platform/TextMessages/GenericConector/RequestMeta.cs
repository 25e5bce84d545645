/*
 * Metadata for send and get-attachment requests. Timestamp is a DateTime value, so it defaults to
 * DateTime.MinValue when unset.
 */
using System;
using System.Runtime.Serialization;

namespace Evolution.Platform.TextMessages.GenericConector
{   
    [DataContract]
    public class RequestMeta
    {              
        [DataMember(Name = "credentials")]
        public string Credentials { get; set; }

        [DataMember(Name = "timestamp")]
        public DateTime Timestamp { get; set; }
    }        
}
