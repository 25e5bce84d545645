/*
 * Numbers chat message kinds explicitly from 1. Value 11 is unassigned, and 0, the default,
 * matches no member.
 */
namespace Evolution.Platform.TextMessages
{
    public enum ChatMessageType
    {
        System = 1
        , User = 2
        , Status = 3 
        , UserJoined = 4
        , UserLeft = 5
        , SendFile = 6
        , SendImageFile = 7
        , Kicked = 8
        , VideoBroadcast = 9
        , StopVideoBroadcast = 10
        , RequestAccepted = 12
        , RequestDeclined = 13
        , UserTypingChanged = 14
        , AgentDiscardingChat=15
        ,TransactionClosed = 16
        , CustomerChatSessionFinished = 17
    }
}
