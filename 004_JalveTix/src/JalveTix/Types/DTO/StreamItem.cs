/*
 * Wraps one value with its ulong revision number. It has no parameterless constructor.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class StreamItem<T>
    {
        public ulong StreamItemRevision { get; set; }
        public T Value { get; set; }

        public StreamItem(T value, ulong revision)
        {
            Value = value;
            StreamItemRevision = revision;
        }
    }
}
