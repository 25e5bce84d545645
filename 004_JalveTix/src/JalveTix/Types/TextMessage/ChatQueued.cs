/*
 * Event payload tying a chat room to a document and a transaction.
 */
namespace JalveTix.Types.TextMessage
{
    public class ChatQueued : IHaveRoomId
    {
        public string RoomId { get; set; }
        public long IdDocument { get; set; }
        public long IdTransaccion { get; set; }
    }
}
