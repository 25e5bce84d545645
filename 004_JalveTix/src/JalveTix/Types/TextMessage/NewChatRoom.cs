/*
 * Event payload announcing a chat room with its name and type.
 */
namespace JalveTix.Types.TextMessage
{
    public class NewChatRoom : IHaveRoomId
    {
        public string RoomId { get; set; }
        public string RoomName { get; set; }
        public int ChatType { get; set; }
    }
}
