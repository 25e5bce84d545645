/*
 * Keeps events ordered by sequence number behind one lock, so callers on different threads see a
 * consistent set. Add inserts an event and then trims the highest numbers beyond MaxSize. GetGaps
 * lists the numbers missing between a caller-supplied last number and the highest stored one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evolution.Hubs.EventStore
{
    public class ConcurrentSortedSet
    {
        readonly SortedSet<DeserializedEvent> _sortedSet;

        public ConcurrentSortedSet(IComparer<DeserializedEvent> comparer)
        {
            _sortedSet = new SortedSet<DeserializedEvent>(comparer);
            MaxSize = int.MaxValue;
        }

        public int Count
        {
            get
            {
                lock (_sortedSet)
                {
                    return _sortedSet.Count;
                }
            }
        }

        public int MaxSize { get; set; }

        public void Add(DeserializedEvent item)
        {
            lock (_sortedSet)
            {
                _sortedSet.Add(item);
                // Trims from the top: with MaxSize 2 and numbers 1 and 2 stored, adding 3 removes
                // 3 itself, so the lowest numbers are kept. An event whose number is already
                // present is not added. A lowered MaxSize takes effect only on the next Add.
                while (_sortedSet.Count > MaxSize)
                {
                    _sortedSet.Remove(_sortedSet.Max);
                }
            }
        }

        public DeserializedEvent FirstOrDefault()
        {
            lock (_sortedSet)
            {
                return _sortedSet.Count > 0 ? _sortedSet.Min : null;
            }
        }

        public DeserializedEvent LastOrDefault()
        {
            lock (_sortedSet)
            {
                return _sortedSet.Count > 0 ? _sortedSet.Max : null;
            }
        }

        public void Remove(DeserializedEvent item)
        {
            lock (_sortedSet)
            {
                _sortedSet.Remove(item);
            }
        }

        public long[] GetGaps(long lastSequenceNumber)
        {
            lock (_sortedSet)
            {
                if (!_sortedSet.Any()) return new long[0];

                var gaps = new List<long>();
                var sequenceNumbers = _sortedSet.Select(s => s.SeqNo).ToArray();

                // Scans from lastSequenceNumber + 1 up to, but not including, the highest stored
                // number. With last 3 and stored 5 and 7, it checks 4, 5 and 6 and returns 4 and
                // 6. If last is at or above the maximum, the result is empty.
                for (var i = lastSequenceNumber + 1; i < sequenceNumbers.Max(); i++)
                {
                    if (!sequenceNumbers.Contains(i))
                    {
                        gaps.Add(i);
                    }
                }
                return gaps.ToArray();
            }
        }
    }

    public class DeserializedEvent
    {
        public DeserializedEvent(long seqNo, object evt)
        {
            SeqNo = seqNo;
            Event = evt;
        }

        public long SeqNo { get; private set; }
        public object Event { get; private set; }
    }

    public class DeserializedEventComparer : IComparer<DeserializedEvent>
    {
        /// <summary>
        /// Events with equal SeqNo compare as equal, so the set keeps only one of them, and Remove
        /// matches by number rather than by reference.
        /// </summary>
        public int Compare(DeserializedEvent x, DeserializedEvent y)
        {
            return x.SeqNo.CompareTo(y.SeqNo);
        }
    }
}
