namespace Minimod.EventSourcing
{
    public interface IAggregateRoot
    {
        /// <summary>
        /// Every aggregate root exposes exactly one EventSource.
        /// </summary>
        EventSource EventSource { get; }
    }
}
