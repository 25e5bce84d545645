/*
 * Pairs a recording file name with its audio as a base64 string.
 */
using System;

namespace JalveTix.Types.DTO
{
    [Serializable]
    public class RecordingAudio
    {
        public string FileName { get; set; }
        public string Audio_base64 { get; set; }
    }
}
