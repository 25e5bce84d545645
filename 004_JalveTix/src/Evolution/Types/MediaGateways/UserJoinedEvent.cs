namespace Evolution.Types.MediaGateways
{
    /// <summary>
    /// The User joined chat room event.
    /// </summary>
    public class UserJoinedEvent : ChatEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserJoinedEvent"/>
        /// class.
        /// </summary>
        /// <param name="name">The name of the event.</param>
        /// <param name="reason">A reason for the chat event.</param>
        /// <param name="userId">A user's Id.</param>
        public UserJoinedEvent(string name,
            string reason, string userId) : base(name, reason)
        {
            // UserId is set before Name, and both are plain assignments after the base
            // constructor; the name argument given by the caller never survives.
            UserId = userId;
            Name = ChatEvent.UserJoinedEvent;
        }

        /// <summary>
        /// Gets or sets the id of the user.
        /// </summary>
        public string UserId { get; set; }
    }
}
