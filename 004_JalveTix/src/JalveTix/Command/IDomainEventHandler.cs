/*
 * Domain event handlers in two forms: one that takes only the event, and one that also takes a
 * context object.
 */
using JalveTix.Types.Event;

namespace JalveTix.Command
{
    public interface IDomainEventHandler<TEvent> where TEvent : IDomainEvent
    {
        void Handle(TEvent @event);
    }

    public interface IDomainEventHandler<TContext,TEvent> where TEvent : IDomainEvent
    {
        void Handle(TContext context, TEvent @event);
    }
}
