/*
 * Plain record describing one recording: its ids, the contact and transaction it belongs to, its
 * start and end times, file extension and path, and eight free text tags.
 */
using System;

namespace JalveTix.Types.Activities.Recording
{
    public class RecordingDTO
    {
        public long RecordingId { get; set; }

        public long RecorderId { get; set; }

        public long ContactId { get; set; }

        public long TransactionId { get; set; }

        /// <summary>
        /// StartTime and EndTime are not nullable, so unset ones read as DateTime.MinValue.
        /// </summary>
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public string Extension { get; set; }

        public string PhisicalPath { get; set; }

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
