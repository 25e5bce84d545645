/*
 * Lets handlers for different message types be stored and invoked through one non-generic base.
 * Each generic wrapper casts the incoming object to the types its inner handler expects and
 * forwards the call. The single-type variant ignores the context argument, while the two-type
 * variant casts and passes both the context and the message.
 */
using ZALTEVAN.Core.Message;
using ZALTEVAN.Core;

namespace Evolution.Platform.Mediator
{
    internal abstract class NotificationHandlerWrapper
    {
        public abstract void Handle(object context, IMessage message);
    }

    internal class NotificationHandlerWrapper<TMessage> : NotificationHandlerWrapper where TMessage : IMessage
    {
        private readonly IMessageHandler<TMessage> _inner;

        public NotificationHandlerWrapper(IMessageHandler<TMessage> inner)
        {
            _inner = inner;
        }

        public override void Handle(object context, IMessage message)
        {
            // The cast throws InvalidCastException if the message is not a TMessage, so callers
            // must pair each wrapper with its own message type.
            _inner.Handle((TMessage)message);
        }
    }

    internal class NotificationHandlerWrapper<TContext, TMessage> : NotificationHandlerWrapper where TMessage : IMessage
    {
        private readonly IMessageHandler<TContext, TMessage> _inner;

        public NotificationHandlerWrapper(IMessageHandler<TContext, TMessage> inner)
        {
            _inner = inner;
        }

        public override void Handle(object context, IMessage message)
        {
            // Both casts must succeed; a context of the wrong type fails even when the message
            // type matches.
            _inner.Handle((TContext)context, (TMessage)message);
        }
    }
}
