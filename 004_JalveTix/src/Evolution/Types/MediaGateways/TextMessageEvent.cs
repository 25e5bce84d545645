namespace Evolution.Types.MediaGateways
{
    /// <summary>
    /// Text message event.
    /// </summary>
    public class TextMessageEvent : ChatEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextMessageEvent"/>
        /// class.
        /// </summary>
        /// <param name="reason">A reason for the chat event.</param>
        public TextMessageEvent(string reason) : base("TextMessageEvent", reason)
        {
            // Name is overwritten with the ChatEvent constant after the base constructor runs, so
            // the literal passed to base is not the final value.
            Name = ChatEvent.TextMessageEvent;
        }

        /// <summary>
        /// Gets or sets the message format options
        /// associated with this event.
        /// </summary>
        public MessageFormatOptions MessageFormatOptions { get; set; }
    }
}
