/*
 * Event payload for one chat message in a room: its content, sender and recipient ids, type code,
 * numeric timestamp and sequence number.
 */
namespace JalveTix.Types.TextMessage
{
    public class NewTextMessage : IHaveRoomId
    {
        public string RoomId { get; set; }

        public string Content { get; set; }
        public string FromUserId { get; set; }
        public int MessageType { get; set; }
        public double Timestamp { get; set; }
        public long SeqNo { get; set; }
        public string MessageId { get; set; }
        public string ToUserId { get; set; }
    }
}
