namespace JalveTix.Command
{
    /// <summary>
    /// An event handler, for handling messages that are used to queue commands.
    /// </summary>
    public interface IEventHandler<T> : IEventHandler where T : class
    {
        /// <summary>
        /// T must be a reference type.
        /// </summary>
        void Handle(T message);
    }

    /// <summary>
    /// An event handler, for handling messages that are used to queue commands.
    /// </summary>
    public interface IEventHandler<TContext, T> : IEventHandler where T : class
    {
        /// <summary>
        /// Context form of the event handler.
        /// </summary>
        void Handle(TContext context, T message);
    }
}

namespace JalveTix.Command
{
    /// <summary>
    /// Marker base of the event handlers.
    /// </summary>
    public interface IEventHandler
    {
    }
}
