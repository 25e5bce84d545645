using System.Linq;

namespace Evolution.Types.MediaGateways
{
    /// <summary>
    /// The User disconnected from chat room event.
    /// </summary>
    public class UserDisconnectedEvent : ChatEvent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UserDisconnectedEvent"/>
        /// class.
        /// </summary>
        /// <param name="name">The name of the event.</param>
        /// <param name="reason">A reason for the chat event.</param>
        public UserDisconnectedEvent(string name, string reason) : base(name, reason)
        {
            // Whatever name the caller passes is replaced here, so the event always carries the
            // ChatEvent disconnect name regardless of the argument.
            Name = ChatEvent.UserDisconnectedEvent;
        }

        /// <summary>
        /// Gets or sets the id of the user who disconnected.
        /// </summary>
        public string DisconenctingUserId { get; set; }
    }
}
