/*
 * Wraps either a sequenced event or a hub signal for consumers, with IsSignal telling which.
 */
using JalveTix.DataStream;

namespace Evolution.Hubs.EventStore
{
    public class HubEvent : IHubEvent
    {
        public bool IsSignal { get; set; }
        public object Event { get; set; }
        public long SeqNo { get; private set; }

        public EHubSignal Signal { get; set; }

        public HubEvent(long seqNo, object evt)
        {
            SeqNo = seqNo;
            IsSignal = false;
            Event = evt;
        }

        /// <summary>
        /// The sequenced item itself becomes Event.
        /// </summary>
        public HubEvent(IHaveSequenceNumber evt)
        {
            SeqNo = evt.SeqNo;
            IsSignal = false;
            Event = evt;
        }

        /// <summary>
        /// A signal leaves SeqNo at 0 and Event null.
        /// </summary>
        public HubEvent(EHubSignal signal)
        {
            IsSignal = true;
            Signal = signal;
        }
    }
}
