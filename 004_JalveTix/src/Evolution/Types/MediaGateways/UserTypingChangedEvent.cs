namespace Evolution.Types.MediaGateways
{
    /// <summary>
    /// The User typing changed event.
    /// </summary>
    public class UserTypingChangedEvent : ChatEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserTypingChangedEvent"/>
        /// class.
        /// </summary>
        /// <param name="name">The name of the event.</param>
        /// <param name="reason">A reason for the chat event.</param>
        /// <param name="userId">A user's Id.</param>
        public UserTypingChangedEvent(string name,
            string reason, string userId) : base(name, reason)
        {
            // The userId is stored as given, including null; Name is then fixed to the
            // UserTypingChanged constant, discarding the name argument.
            UserId = userId;
            Name = UserTypingChanged;
        }

        /// <summary>
        /// Gets or sets the id of the user who is typing.
        /// </summary>
        public string UserId { get; set; }
    }
}
