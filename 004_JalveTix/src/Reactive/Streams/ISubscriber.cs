using System;

namespace Reactive.Streams
{
    /// <summary>Represents Subscriber side in <i>Reactive Streams</i> specification.</summary>
    /// <remarks>Only one method <see cref="OnNext"/> is required. Other methods are optional and may be empty.</remarks>
    /// <typeparam name="T">Type of streamed data.</typeparam>
    public interface ISubscriber<in T>
    {
        /// <summary>Called when subscribe operation completed, switching this subscriber to 
        /// <i>Subscribed</i> state. Attaches given subscription to this instance and begins its consumption.</summary>
        void OnSubscribe(ISubscription subscription);

        /// <summary>Called  each time requested data is arrived from <see cref="ISubscription"/> side.</summary>
        void OnNext(T element);

        /// <summary>Called when subscription or publication is malfunctioning due to some exception.
        /// Cause exception is passed as it is.</summary>
        void OnError(Exception cause);

        /// <summary>Called when subscription is successfully complete due to no more subscription data to process.</summary>
        void OnComplete();
    }
}
