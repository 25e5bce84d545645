/*
 * Single-property interfaces for a record's position, its sequence number, and the sequence number
 * it relates to.
 */
namespace JalveTix.DataStream
{
    public interface IHavePositionNumber
    {
        long Position { get; }
    }

    public interface IHaveSequenceNumber
    {
        long SeqNo { get; }
    }

    public interface IHaveRelatedSequenceNumber
    {
        long OfSeqNo { get; }
    }
}
