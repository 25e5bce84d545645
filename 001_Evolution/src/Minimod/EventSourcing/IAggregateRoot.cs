/*
 * Aggregate root contract that exposes its IEventSource.
 */
namespace Minimod.EventSourcing
{
    public interface IAggregateRoot
    {
        IEventSource EventSource { get; }
    }
}
