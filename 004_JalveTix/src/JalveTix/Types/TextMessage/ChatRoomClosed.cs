/*
 * Event payload for a closed chat room: its type code, reason code, closing time and sequence
 * number.
 */
using System;

namespace JalveTix.Types.TextMessage
{
    public class ChatRoomClosed : IHaveRoomId
    {
        public string RoomId { get; set; }
        public string RoomName { get; set; }
        public int ChatType { get; set; }
        public int ClosedReason { get; set; }
        public DateTime ClosedOn { get; set; }
        public long SeqNo { get; set; }
    }
}
