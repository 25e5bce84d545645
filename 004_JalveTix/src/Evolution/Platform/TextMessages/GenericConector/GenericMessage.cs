/*
 * Carries one chat message through the generic connector as a data contract with snake_case wire
 * names, and formats it for display and logs. The constructor starts Attachments and MessageData
 * empty. GetFromCompositeName and GetToCompositeName build a quoted display name followed by the
 * id in angle brackets. ToString summarises ids, content and attachment count, and GetDump hands
 * back the instance itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Evolution.Platform.Core;
using Evolution.Platform.TextMessages;

namespace Evolution.Platform.TextMessages.GenericConector
{
    [DataContract]
    public class GenericMessage : IAmDumpable
    {
        [DataMember(Name = "message_id")]
        public string MessageId { get; set; }

        [DataMember(Name = "route")]
        public string Route { get; set; }

        [DataMember(Name = "app_id")]
        public string AppId { get; set; }

        [DataMember(Name = "content")]
        public string Content { get; set; }

        [DataMember(Name = "content_format")]
        public string ContentFormat { get; set; }

        [DataMember(Name = "author_user_id")]
        public string AuthorUserId { get; set; }

        [DataMember(Name = "author_user_display_name")]
        public string AuthorUserDisplayName { get; set; }

        [DataMember(Name = "to_user_id")]
        public string ToUserId { get; set; }

        [DataMember(Name = "to_user_display_name")]
        public string ToUserDisplayName { get; set; }

        [DataMember(Name = "from_user_id")]
        public string FromUserId { get; set; }

        [DataMember(Name = "from_user_display_name")]
        public string FromUserDisplayName { get; set; }

        /// <summary>
        /// Nullable, so the send time may be absent.
        /// </summary>
        [DataMember(Name = "sent_time_utc")]
        public DateTime? SentTimeUTC { get; set; }

        /// <summary>
        /// A plain int with no default set, so it reads 0 until assigned.
        /// </summary>
        [DataMember(Name = "channel")]
        public int Channel { get; set; }

        [DataMember(Name = "message_data")]
        public Dictionary<string, string> MessageData { get; set; }

        [DataMember(Name = "attachments")]
        public List<GenericMessageAttachment> Attachments { get; set; }

        /// <summary>
        /// A serializer that builds objects without running constructors, as DataContractSerializer
        /// does, leaves these collections null when the input lacks them.
        /// </summary>
        public GenericMessage()
        {
            Attachments = new List<GenericMessageAttachment>(); 
            MessageData = new Dictionary<string, string>();
        }

        /// <summary>
        /// Возвращает строковое представление составного имени из отправителя.
        /// </summary>
        public string GetFromCompositeName()
        {
            // Display name Support and id 42 give "Support" <42>; null parts concatenate as empty
            // text, giving "" <>.
            return '"' + FromUserDisplayName + "\" <" + FromUserId + '>';
        }

        /// <summary>
        /// Возвращает строковое представление составного имени получателя.
        /// </summary>
        public string GetToCompositeName()
        {
            return '"' + ToUserDisplayName + "\" <" + ToUserId + '>';
        }

        /// <summary>
        /// Возвращает строковое представление объекта
        /// </summary>
        /// <returns>Строковое представление объекта</returns>
        public override string ToString()
        {
            // Reading Attachments.Count requires Attachments to be non-null.
            return string.Format("MessageId[{0}] From[{1}] To[{2}] Content[{3}] AttachCount[{4}]",
                MessageId, FromUserId, ToUserId, Content, Attachments.Count);
        }

        /// <summary>
        /// Returns this same instance, not a copy.
        /// </summary>
        public object GetDump()
        {
            return this;
        }
    }
}
