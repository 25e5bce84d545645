/*
 * Message records. MessageToAddDTO holds what is needed to add a message, and MessageDTO adds the
 * stored id and a UTC creation time derived from the local one.
 */
using System;

namespace JalveTix.Types.Activities.Message
{
    public class MessageToAddDTO
    {
        public string MessageId { get; set; }

        public string User { get; set; }

        public string DialogId { get; set; }

        public DateTime CreatedOn { get; set; }

        public string Message { get; set; }

        public string ProviderId { get; set; }

        public string ProviderMId { get; set; }

        public long? ProviderMSeq { get; set; }

        public MessageToAddDTO() { }

        public MessageToAddDTO(string messageId, string user, string dialogId, DateTime createdOn, string message, string providerId, string providerMId, long? providerMSeq)
        {
            MessageId = messageId;
            User = user;
            DialogId = dialogId;
            CreatedOn = createdOn;
            Message = message;
            ProviderId = providerId;
            ProviderMId = providerMId;
            ProviderMSeq = providerMSeq;
        }
    }

    public class MessageDTO : MessageToAddDTO
    {
        public int Id { get; set; }

        public DateTime CreatedOnUTC { get; set; }

        /// <summary>
        /// Leaves CreatedOnUTC at DateTime.MinValue until it is set.
        /// </summary>
        public MessageDTO() : base() { }

        /// <summary>
        /// The receivedOn argument becomes the base CreatedOn unchanged, and its ToUniversalTime
        /// value becomes CreatedOnUTC. Example: receivedOn 10:00 with Kind Local on a UTC+2 machine
        /// gives CreatedOnUTC 08:00. A value already of Kind Utc is kept as it is, and Kind
        /// Unspecified is treated as local.
        /// </summary>
        public MessageDTO(
            int id,
            string messageId,
            string user,
            string dialogId,
            DateTime receivedOn,
            string message,
            string providerId,
            string providerMId,
            long? providerMSeq
            ) : base(messageId, user, dialogId, receivedOn, message, providerId, providerMId, providerMSeq)
        {
            Id = id;
            CreatedOnUTC = receivedOn.ToUniversalTime();
        }
    }
}
