namespace Reactive.Streams
{
    /// <summary>Represents subscription side in <i>Reactive Streams</i> specification.</summary>
    /// <remarks>Only one method <see cref="Request"/> is required.</remarks>
    public interface ISubscription
    {
        /// <summary>Called each time Subscriber is ready to consume more elements (client pull strategy).</summary>
        void Request(long n);

        /// <summary>
        /// Stops further OnNext calls for this subscription.
        /// </summary>
        void Cancel();
    }
}
