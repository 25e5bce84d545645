/*
 * Event payload for a user leaving a room. It carries the same user details as the join event plus
 * a sequence number.
 */
namespace JalveTix.Types.TextMessage
{
    public class UserLeft : IHaveRoomId
    {
        public string RoomId { get; set; }
        public string UserId { get; set; }
        public string DisplayName { get; set; }
        public int UserType { get; set; }
        public string LanguageName { get; set; }
        public string currentTheme { get; set; }
        public long SeqNo { get; set; }
    }
}
