/*
 * Event payload for a user entering a room. LanguageName and currentTheme are plain fields here,
 * while UserLeft has them as properties.
 */
namespace JalveTix.Types.TextMessage
{
	public class UserJoined : IHaveRoomId
    {
        public string RoomId { get; set; }

		/// <summary>
		/// Equivale al CustomerId
		/// </summary>
        public string UserId { get; set; }
		public string DisplayName { get; set; }
		public int UserType { get; set; }
        public string LanguageName;
        public string currentTheme;
        public long SeqNo { get; set; }
    }
}
