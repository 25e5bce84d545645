using JalveTix.Types.Event;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// A stored domain event: the event as read from the event store, with the headers (Meta)
    /// stored beside it. DomainEventBase derives from it.
    /// </summary>
    public abstract class DomainEvent : EventBase
    {
        protected DomainEvent() : base()
        {
        }

        protected DomainEvent(string eventName) : base(eventName)
        {
        }

        public Metadata Meta { get; set; }
    }
}
