using JalveTix.Command;


namespace Evolution.Platform.TextMessages
{
    /// <summary>
    /// Команда на отправку сообщения for chats (public and private).
    /// </summary>
    public class SendChatMessageCommand : ICommand
    {
        /// <summary>
        /// Carries only the message; the target comes from fields of the message itself.
        /// </summary>
        public TextMessage Message { get; set; }
    }
}
