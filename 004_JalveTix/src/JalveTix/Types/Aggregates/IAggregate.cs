/*
 * Describes an aggregate that applies domain events and holds pending events until a caller clears
 * them.
 */
using JalveTix.Types.Event;
using System.Collections.Generic;

namespace JalveTix.Types.Aggregates
{
    public interface IAggregate
    {
        int Version { get; }

        object Identifier { get; }

        void ApplyEvent(IDomainEvent @event);

        ICollection<IDomainEvent> GetPendingEvents();

        void ClearPendingEvents();
    }
}
