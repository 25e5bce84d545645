/*
 * Carries a conversation id and a customer timeline id.
 */
namespace Evolution.Platform.TimeLine
{
    public interface IConversation
    {
        IConversationID ConversationID { get; }
        ICustomerTimeLineId TimeLineID { get; }
	}
}
