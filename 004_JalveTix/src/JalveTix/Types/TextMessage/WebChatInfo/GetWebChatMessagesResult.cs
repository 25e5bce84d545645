/*
 * Request and response shapes for fetching a web chat's messages by transaction id. The response
 * names the room and lists ChatMessage items, each with the same fields as NewTextMessage,
 * declared as public fields.
 */
using System.Collections.Generic;

namespace JalveTix.Types.TextMessage.WebChatInfo
{
    public class ChatMessage
    {
        public string Content;
        public string FromUserId;
        public int MessageType;
        public double Timestamp;
        public long SeqNo;
        public string MessageId;
        public string ToUserId;
    }

    public class GetWebChatMessagesRequest
    {
        public long TransactionId;
    }

    public class GetWebChatMessagesResponse
    {
        public string RoomId;
        public long TransactionId;

        public List<ChatMessage> Messages;
    }
}
