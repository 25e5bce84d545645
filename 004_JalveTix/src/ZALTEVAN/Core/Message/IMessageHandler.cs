/*
 * Typed message handlers, in a plain form or with a context; both forms also implement the
 * non-generic IMessageHandler.
 */
namespace ZALTEVAN.Core.Message
{
    public interface IMessageHandler<TMessage> : IMessageHandler where TMessage : IMessage
    {
        void Handle(TMessage message);
    }

    public interface IMessageHandler<TContext, TMessage> : IMessageHandler where TMessage : IMessage
    {
        void Handle(TContext context, TMessage message);
    }
}
