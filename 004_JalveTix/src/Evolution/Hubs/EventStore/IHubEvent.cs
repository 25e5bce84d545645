namespace Evolution.Hubs.EventStore
{
    /// <summary>
    /// An item sent by the event store hub: either an event (with its sequence number) or a signal.
    /// </summary>
    public interface IHubEvent
    {
        bool IsSignal { get; set; }
        object Event { get; set; }
        long SeqNo { get; }
        EHubSignal Signal { get; set; }
    }

    /// <summary>
    /// Signals of the event store hub; the code names no value yet.
    /// </summary>
    public enum EHubSignal
    {
    }
}
