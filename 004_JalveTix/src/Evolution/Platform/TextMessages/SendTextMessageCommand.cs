using JalveTix.Command;

namespace Evolution.Platform.TextMessages
{
    /// <summary>
    /// Команда на отправку сообщения.
    /// </summary>
    public class SendTextMessageCommand: ICommand
    {
        /// <summary>
        /// Parameterless constructor leaves Message and ToProviderID null, for serializers and
        /// object initializers.
        /// </summary>
        public SendTextMessageCommand()
        {           
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// SendTextMessageCommand.
        /// </summary>
        /// <param name="message">
        /// Сообщение.
        /// </param>
        /// <param name="toProviderId">
        /// Идентификатор источника, которому будет отправлено сообщение.
        /// </param>
        public SendTextMessageCommand(TextMessage message, string toProviderId)
        {
            Message = message;
            ToProviderID = toProviderId;
        }

        public TextMessage Message { get; set; }
        public string ToProviderID { get; set; }
    }
}
