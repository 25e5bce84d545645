/*
 * Holds a stream id with an array of revisioned items.
 */
using System;
using System.Linq;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class StreamBuffer<T>
    {
        public string StreamId { get; set; }
        public StreamItem<T>[] Items { get; set; }

        public StreamBuffer() {}

        /// <summary>
        /// ToArray copies the array, so later changes to the caller's array slots don't affect
        /// Items. The items themselves are shared.
        /// </summary>
        public StreamBuffer(string streamId, StreamItem<T>[] array)
        {
            StreamId = streamId;
            Items = array.ToArray();
        }
    }
}
