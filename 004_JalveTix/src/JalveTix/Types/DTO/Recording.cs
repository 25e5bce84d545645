/*
 * Describes one stored recording: its id, the recorder name, the contact and transaction ids,
 * start time, duration, extension and file name, plus eight free string tags.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class Recording
    {
        public long IdRecording { get; set; }
        public string RecorderName { get; set; }
        public long ContactId { get; set; }
        public long TransactionId { get; set; }
        public DateTime StartTime { get; set; }
        public long Duration { get; set; }
        public string Extension { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// These eight tags are the same ones RecordingUpdate carries next to a file name.
        /// </summary>
        public string Tag1 { get; set; }
        public string Tag2 { get; set; }
        public string Tag3 { get; set; }
        public string Tag4 { get; set; }
        public string Tag5 { get; set; }
        public string Tag6 { get; set; }
        public string Tag7 { get; set; }
        public string Tag8 { get; set; }

    }
}
