/*
 * Receive metadata keeps the timestamp as raw text, unlike RequestMeta's DateTime, so no date
 * parsing happens when it is read.
 */
using System.Runtime.Serialization;

namespace Evolution.Platform.TextMessages.GenericConector
{   
    /// <summary>
    /// Exchange structure for generic connector.
    /// </summary>
    [DataContract]
    public class ReceiveMetaDTO
    {        
        [DataMember(Name = "credentials")]
        public string Credentials { get; set; }

        [DataMember(Name = "timestamp")]
        public string Timestamp { get; set; }
    }        
}
