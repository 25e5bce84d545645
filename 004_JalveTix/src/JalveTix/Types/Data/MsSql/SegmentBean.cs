/*
 * Minimal segment reference: a long Id and an int Status, both serialized.
 */
using System.Runtime.Serialization;
using JalveTix.Types.Utils;

namespace JalveTix.Types.Data.MsSql
{
    [DataContract]
    public class SegmentBean
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public int Status { get; set; }

        public SegmentBean()
        {
            // This sets Id to 0, the value a long already has by default.
            Id = 0;
        }
    }
}
