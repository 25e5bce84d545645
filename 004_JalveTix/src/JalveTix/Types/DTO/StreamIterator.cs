/*
 * Names a stream and an optional range from Since to To.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class StreamIterator
    {
        public string StreamId { get; set; }
        public uint? Since { get; set; }
        public uint? To { get; set; }

        /// <summary>
        /// All three fields stay null.
        /// </summary>
        public StreamIterator() {}

        /// <summary>
        /// Sets the range only. StreamId stays null until it is assigned.
        /// </summary>
        public StreamIterator(uint since, uint to)
        {
            Since = since;
            To = to;
        }
    }
}
