using System;
using System.Runtime.Serialization;

namespace Evolution.Platform.TextMessages.GenericConector
{
    /// <summary>
    /// Exchange structure for generic connector. 
    /// Part of GenericMessage
    /// </summary>
    [DataContract]
    public class GenericMessageAttachment
    {
        /// <summary>
        /// Wire names are type, content and filename; renaming the properties keeps these names.
        /// </summary>
        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "content")]
        public string Content { get; set; }

        [DataMember(Name = "filename")]
        public string FileName { get; set; }
    }
}
