/*
 * Extends the incoming text message event with a sequence number, a chat room and a chat type.
 */
namespace Evolution.Platform.TextMessages
{
    public class PublishedChatMessageEvent : IncomingTextMessageEvent
    { 
      public long SeqNo {get; set;}
      public string ChatRoom {get; set;}
      
      public ChatMessageType ChatType { get; set; }
    }
}
