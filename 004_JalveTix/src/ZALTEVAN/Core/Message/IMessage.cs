namespace ZALTEVAN.Core.Message
{
    /// <summary>
    /// Marker of a message.
    /// </summary>
    public interface IMessage
    {
    }

    /// <summary>
    /// Marker base of the message handlers.
    /// </summary>
    public interface IMessageHandler
    {
    }
}
