using System.Runtime.Serialization;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// One stored event: its batch, aggregate, per-aggregate and global sequence numbers, JSON
    /// metadata and serialized body. Only GlobSeqNo, Meta and Data are read by the code; the types
    /// of Id, BatchId, AggId and SeqNo are not known from it and are the plainest ones.
    /// </summary>
    [DataContract]
    public class ACT_STORE
    {
        [DataMember]
        public long Id { get; set; }
        [DataMember]
        public string BatchId { get; set; }
        [DataMember]
        public string AggId { get; set; }
        [DataMember]
        public long SeqNo { get; set; }
        [DataMember]
        public long GlobSeqNo { get; set; }
        [DataMember]
        public string Meta { get; set; }
        [DataMember]
        public byte[] Data { get; set; }
    }
}
