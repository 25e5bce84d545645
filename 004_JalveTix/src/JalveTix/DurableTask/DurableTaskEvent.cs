/*
 * Base for durable task events, adding a string correlation id.
 */
using JalveTix.Types.Event;

namespace JalveTix.DurableTask
{
	public abstract class DurableTaskEvent : DomainEventBase
	{
		public string CorrelationId { get; set; }
	}
}
