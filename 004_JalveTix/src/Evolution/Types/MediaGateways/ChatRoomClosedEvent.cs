namespace Evolution.Types.MediaGateways
{
    /// <summary>
    /// The ChatRoomClosedEvent class.
    /// </summary>
    public class ChatRoomClosedEvent : ChatEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChatRoomClosedEvent"/>
        /// class.
        /// </summary>
        /// <param name="reason">A reason for the chat event.</param>
        public ChatRoomClosedEvent(string reason) : base("ChatRoomClosedEvent", reason)
        {
            // The base receives a literal name that is immediately replaced by the ChatEvent
            // constant; UserId is left unset until a caller assigns it.
            Name = ChatEvent.ChatRoomClosedEvent;
        }

        /// <summary>
        /// Gets or sets the id of the user who closed the chat room.
        /// </summary>
        public string UserId { get; set; }
    }
}
