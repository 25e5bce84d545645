namespace JalveTix.Types.Event
{
    /// <summary>
    /// Base interface for any domain event
    /// </summary>
    public interface IDomainEvent
    {
        /// <summary>
        /// Identifier for the aggregate which was the source of the event
        /// </summary>
        string Identifier { get; }
    }

    /// <summary>
    /// Separate from IDomainEvent, so a type can carry an event name without being tied to an
    /// aggregate.
    /// </summary>
    public interface IEventBase
    {
        /// <summary>
        /// Name of the Event according the object PA Event
        /// </summary>
        string EventName { get; }
    }
}
