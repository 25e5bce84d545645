using System;
using System.Linq;

namespace JalveTix.DataStream
{
    /// <summary>
    /// This represent a data change, the older value, the new value and a seqno that could be used to see when the change has happend
    /// </summary>
    public class DataChange<T> :IHaveSequenceNumber
    {
        public T Current { get; set; }
        public T Last { get; set; }
        public Int64 SeqNo { get; set; }
        /// <summary>
        /// Neither constructor sets REVISION; it stays 0 unless assigned.
        /// </summary>
        public Int64 REVISION { get; set; }

        public DataChange()
        {
            SeqNo = 0;
        }

        public DataChange(T current, T old, Int64 seqNo)
        {
            Current = current;
            Last = old;
            SeqNo = seqNo;
        }
    }


    public static class DataChangeExtensions
    {
        /// <summary>
        /// Transform the current and the last values for getting two enriched values into the DataChange
        /// </summary>
        public static DataChange<T> TransformBoth<T>(this DataChange<T> me, Func<T, T, Int64, DataChange<T>> map)
        {
            // With a null side, map is skipped and me is returned as is; for a value-type T this
            // never happens. map receives SeqNo but not REVISION.
            if (me.Current == null || me.Last == null)
                return me;
            else
                return map(me.Current, me.Last, me.SeqNo);
        }
    }
}
