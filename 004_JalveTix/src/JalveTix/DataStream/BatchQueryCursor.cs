/*
 * Turns an item of a query result into a sequence-number position, using a selector supplied by
 * the caller to read the item's Int64. GetPosition wraps that number in a QueryCursor, which
 * exposes it as IHaveSequenceNumber.
 */
using System;

namespace JalveTix.DataStream
{
    public class BatchQueryCursor<T>
    {
        private Func<T, Int64> _cursor_selector;

        public BatchQueryCursor(Func<T, Int64> cursor_selector)
        {
            _cursor_selector = cursor_selector;
        }

        public IHaveSequenceNumber GetPosition(T data)
        {
            return new QueryCursor(_cursor_selector(data));
        }

        public class QueryCursor : IHaveSequenceNumber
        {
            public Int64 SeqNo { get; protected set; }

            public QueryCursor(Int64 pos)
            {
                SeqNo = pos;
            }
        }
    }
}
