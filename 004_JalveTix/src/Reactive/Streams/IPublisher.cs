namespace Reactive.Streams
{
    /// <summary>Represents Publisher side in <i>Reactive Streams</i> specification.</summary>
    /// <typeparam name="T">Type of streamed data (output in this case).</typeparam>
    public interface IPublisher<out T>
    {
        /// <summary>Subscribes given Subscriber (ISubscriber) to this Publisher (IPublisher). 
        /// Subscriber must not be double subscribed and must not be null.</summary>
        /// <param name="subscriber"/>
        void Subscribe(ISubscriber<T> subscriber);
    }
}
