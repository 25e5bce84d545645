namespace Evolution.Platform.TextMessages
{
    using Evolution.Platform.Core;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Сообщение.
    /// </summary>
    public class TextMessage : IAmDumpable
    {        
        /// <summary>
        /// Идентификатор диалога.
        /// </summary>
        public string DialogId { get; set; }

        /// <summary>
        /// Идентификатор сообщения.
        /// </summary>
        public string MessageId { get; set; }

        /// <summary>
        /// Тема.
        /// </summary>
        public string Topic { get; set; }

        /// <summary>
        /// Содержимое полей сообщения
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// Формат содержимого полей сообщения
        /// </summary>
        public string ContentFormat { get; set; }

        /// <summary>
        /// Идентификатор провайдера обработавшего сообщение.
        /// </summary>
        public string ProviderId { get; set; }

        /// <summary>
        /// Gets or sets the author user id.
        /// </summary>
        /// <value>The author user id.</value>
        public string AuthorUserId { get; set; }

        /// <summary>
        /// Gets or sets the author user display name.
        /// </summary>
        /// <value>The author user display name.</value>
        public string AuthorUserDisplayName { get; set; }
    
        /// <summary>
        /// Идентификатор получателя сообщения.
        /// </summary>
        public string ToUserId { get; set; }

        /// <summary>
        /// Имя получателя сообщения
        /// </summary>
        public string ToUserDisplayName { get; set; }

        /// <summary>
        /// Идентификатор отправителя сообщения.        
        /// </summary>
        public string FromUserId { get; set; }

        /// <summary>
        /// Имя пользователя. Необходимо для формирования адреса формата ИмяПользователя &lt;УчетнаяЗапись&gt;
        /// </summary>
        public string FromUserDisplayName {get; set;}        

        /// <summary>
        /// Идентификатор группы получателя если указан то сообщение предназначено для
        /// всех пользователей группы
        /// </summary>
        public string ToUserGroupId { get; set;}

        /// <summary>
        /// Время отправки сообщения.
        /// </summary>
        public DateTime? SentTimeUTC { get; set; }

        /// <summary>
        /// Время получения сообщения.
        /// </summary>
        public DateTime? ReceivedTimeUTC { get; set; }

        /// <summary>
        /// Время создания сообщения системой
        /// </summary>
        public DateTime CreatedTimeUTC { get; set; }

        /// <summary>
        /// Канал взаимодействия менеджера и контакта.
        /// </summary>
        public int Channel { get; set; }

        /// <summary>
        /// Id provider specific message it maps to
        /// </summary>
        public string ProviderMId { get; set; }

        /// <summary>
        /// Provider sequence number of the message
        /// </summary>
        public long? ProviderSeq { get; set; }

        /// <summary>
        /// Данные сообщения.
        /// </summary>
        public List<KeyValuePair<string, string>> Data { get; set; }

        /// <summary>
        /// Вложения.
        /// </summary>
        public List<TextMessageAttachment> Attachments { get; set; }

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public TextMessage()
        {
            // Null provider id and sequence mean the message is not yet matched to a provider
            // message.
            ProviderMId = null;
            ProviderSeq = null;
            // Lists start empty so ToString and callers can read Attachments.Count and Data
            // without a null check.
            Attachments = new List<TextMessageAttachment> ();
            this.Data = new List<KeyValuePair<string,string>>();
        }

        /// <summary>
        /// Runs the default constructor first, so Attachments and Data start empty.
        /// </summary>
        public TextMessage(string authorUserDisplayName,
                           string authorUserId,
                           string content,
                           string contentFormat,
                           string fromUserId,
                           string fromUserDisplayName,
                           string topic,
                           string toUserId,
                           string messageId,
                           DateTime createdTimeUTC,
                           string dialogId,
                           string providerId) : this()
        {
            AuthorUserDisplayName = authorUserDisplayName;
            AuthorUserId = authorUserId;
            Content = content;
            ContentFormat = contentFormat;
            FromUserId = fromUserId;
            FromUserDisplayName = fromUserDisplayName;
            Topic = topic;
            ToUserId = toUserId;
            MessageId = messageId;
            // CreatedTimeUTC is a plain DateTime; SentTimeUTC and ReceivedTimeUTC stay null unless
            // set separately.
            CreatedTimeUTC = createdTimeUTC;
            DialogId = dialogId;
            ProviderId = providerId;
        }

        /// <summary>
        /// Возвращает строковое представление составного имени из отправителя.
        /// </summary>
        public string GetFromCompositeName()
        {
            // Builds the form "Name" <id>, for example "Ann" <ann@host>; a null part yields an
            // empty spot, for example "" <ann@host>.
            return '"' + FromUserDisplayName + "\" <" + FromUserId + '>';
        }

        /// <summary>
        /// Возвращает строковое представление составного имени получателя.
        /// </summary>
        public string GetToCompositeName()
        {
            // Same "Name" <id> form built from the recipient fields; null fields become empty
            // strings.
            return '"' + ToUserDisplayName + "\" <" + ToUserId + '>';
        }

        /// <summary>
        /// Возвращает строковое представление объекта
        /// </summary>
        /// <returns>Строковое представление объекта</returns>
        public override string ToString()
        {
            // Content goes into the text in full, so long bodies make long log lines.
            return string.Format("DialogId[{0}] From[{1}] To[{2}] Content[{3}] AttachCount[{4}]",
                DialogId, FromUserId, ToUserId, Content, Attachments.Count);
        }

        /// <summary>
        /// Returns the object itself rather than a copy, so later changes show up in the dump.
        /// </summary>
        public object GetDump()
        {
            return this;
        }
    }
}
