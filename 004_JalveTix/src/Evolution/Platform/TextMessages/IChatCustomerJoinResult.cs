/*
 * The result of a customer join: the chat context, its topic, and whether the room was new.
 */
namespace Evolution.Platform.TextMessages
{
    public interface IChatCustomerJoinResult
    {
        bool IsNewChatroom { get; set; }
        ICustomerChatContext Context { get; set; }
        string Topic { get; set; }
        
    }
}
