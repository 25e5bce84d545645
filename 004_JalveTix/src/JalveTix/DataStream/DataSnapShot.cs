/*
 * Holds a value of type T together with a sequence number and a revision. It also adapts a flat
 * CustomerActivity row that carries its own SeqNo and REVISION into that generic shape. The
 * extensions place the row as Current and copy its two counters across, so each row becomes one
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalveTix.Types.Data.MsSql;

namespace JalveTix.DataStream
{
    /// <summary>
    /// This is a container for a value of type T with a sequence number to tell the snap shot time
    /// </summary>
    public class DataSnapshot<T> : IDataSnapshot, IHaveSequenceNumber
    {
        public T Current { get; set; }
        public Int64 SeqNo { get; set; }
        public Int64 REVISION { get; set; }

        public DataSnapshot()
        {
            Current = default(T);
            SeqNo = 0;
        }

        public DataSnapshot(T value, Int64 seqNo)
        {
            Current = value;
            SeqNo = seqNo;
        }

        public override string ToString()
        {
            // A null Current prints as "(empty)" instead of throwing, for example "SeqNo: 7 of
            // (empty)".
            return String.Format("SeqNo: {0} of {1}", SeqNo, Current == null ? "(empty)" : Current.ToString());
        }
    }


    public static class DataSnapshotExtensions
    {
        public static DataSnapshot<CustomerActivity> ToDataSnapshotType(this DataSnapshot_CustomerActivity me)
        {
            // Current refers to the row object itself, not a copy, so later changes to the row
            // show through the snapshot.
            var ret = new DataSnapshot<CustomerActivity>
            {
                Current = me,
                SeqNo = me.SeqNo,
                REVISION = me.REVISION,
            };

            return ret;
        }

        public static IEnumerable<DataSnapshot<CustomerActivity>> ToDataSnapshotEnumerable(this IEnumerable<DataSnapshot_CustomerActivity> me)
        {
            // This is a deferred LINQ query: the conversion runs only when the result is
            // enumerated, and runs again on each enumeration.
            return from it in me
                   select it.ToDataSnapshotType();
        }
    }


    public class DataSnapshot_CustomerActivity : CustomerActivity
    {
        public Int64 SeqNo { get; set; }
        public Int64 REVISION { get; set; }
    }
}
