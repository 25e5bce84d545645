namespace Evolution.Platform.TimeLine
{
    /// <summary>
    /// Links a conversation to its customer timeline through typed identifiers.
    /// </summary>
    public interface IConversation
    {
        IConversationID ConversationID { get; }
        ICustomerTimeLineId TimeLineID { get; }
	}

    /// <summary>
    /// The identifier is exposed as a string value.
    /// </summary>
    public interface IConversationID
    {
        string Value { get; }
    }
}
