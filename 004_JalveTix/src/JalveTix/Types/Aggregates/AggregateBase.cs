namespace JalveTix.Types.Aggregates
{
    using System;
	using System.Collections.Generic;
	using JalveTix.Types.Event;

	/// <summary>
	///     Abstract aggregate base class to inherit from when implementing aggregates.
	/// </summary>
    public abstract class AggregateBase : IAggregate
    {
	    private readonly List<IDomainEvent> _pendingEvents = new List<IDomainEvent>();

	    /// <summary>
	    /// Gets the version.
	    /// </summary>
	    public int Version { get; private set; }

	    /// <summary>
	    /// Gets the identifier.
	    /// </summary>
	    /// <value>The identifier.</value>
	    public abstract Object Identifier { get; }

	    /// <summary>
	    ///     Applies the specified event.
	    /// </summary>
	    /// <param name="event">The @event.</param>
	    void IAggregate.ApplyEvent(IDomainEvent @event)
	    {
		    ((dynamic) this).Apply((dynamic) @event);
		    // Version counts every applied event, replayed or raised.
		    this.Version++;
	    }

	    /// <summary>
	    ///     Gets the pending events.
	    /// </summary>
	    /// <returns></returns>
	    public ICollection<IDomainEvent> GetPendingEvents()
	    {
		    // Returns the live list, not a copy. Changes made by the caller affect the pending
		    // events.
		    return this._pendingEvents;
	    }

	    /// <summary>
	    ///     Clears the pending events.
	    /// </summary>
	    public void ClearPendingEvents()
	    {
		    this._pendingEvents.Clear();
	    }
        /// <summary>
        ///     Raises the event specified.
        /// </summary>
        /// <param name="event">The @event.</param>
        protected void RaiseEvent(IDomainEvent @event)
		{
		    ((IAggregate) this).ApplyEvent(@event);
            // The event is queued only after Apply succeeds, so a failing Apply leaves nothing
            // pending.
            this._pendingEvents.Add(@event);
		}

    }
}
