namespace JalveTix.Types.Event
{
	/// <summary>
	/// A contract indicating that it consumes DomainEvent of type TDomainEvent
	/// </summary>
	public interface IEmit<TDomainEvent> where TDomainEvent : IDomainEvent
    {
		/// <summary>
		/// Apply an event
		/// </summary>
        void Apply(TDomainEvent e);
    }
}
