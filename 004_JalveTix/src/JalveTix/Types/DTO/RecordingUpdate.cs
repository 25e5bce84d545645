/*
 * Carries a file name and new values for the eight recording tags that match Recording's Tag1 to
 * Tag8.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class RecordingUpdate
    {
        public string FileName { get; set; }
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
