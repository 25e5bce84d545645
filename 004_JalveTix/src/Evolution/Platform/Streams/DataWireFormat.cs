using System;

using JalveTix.DataStream;
using Evolution.Platform.Core;

using IHaveSequenceNumber = JalveTix.DataStream.IHaveSequenceNumber;

namespace Evolution.Platform.Streams
{
    /// <summary>
    /// A much efficient, but simpler effort to wrap an Event and SequenceNumber
    /// </summary>
    public class DataWireFormat : IHaveSequenceNumber
    {
        public object Value { get; set; }
        public long SeqNo { get; set; }

        /// <summary>
        /// Hint to help the subscribers on the nature of the instance enclosed in this structure
        /// </summary>
        public string TypeFullName { get; set; }

        /// <summary>
        /// The empty constructor leaves sequence number 0, no value and an empty type name.
        /// </summary>
        public DataWireFormat()
        {
            this.SeqNo = 0;
            this.Value = null;
            this.TypeFullName = "";
        }
        /// <summary>
        /// A null value throws here, because GetType is called to record the type name.
        /// </summary>
        public DataWireFormat(object value, long seqNo)
        {
            Value = value;
            SeqNo = seqNo;
            TypeFullName = value.GetType().FullName;
        }
        public override string ToString()
        {
            return string.Format("SeqNo: {0}, Type: {1}, => {2}",
                SeqNo,
                TypeFullName,
                (Value == null) ? "(empty)" : Value.ToString()
                );
        }
    }
    /// <summary>
    /// Typed form that only narrows the constructor; the stored value and the type hint are the
    /// same as in the base class.
    /// </summary>
    public class DataWireFormat<T> : DataWireFormat
    {
        public DataWireFormat() : base() { }
        public DataWireFormat(T value, long seqNo) : base(value, seqNo) { }
    }
}
