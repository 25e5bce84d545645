/*
 * Sends a message of any IMessage type to be handled.
 */
namespace ZALTEVAN.Core.Message
{
    public interface IMessageDispatcher
    {
        void Send<TMessage>(TMessage message) where TMessage : IMessage;
    }
}
