using System;
using System.Collections.Concurrent;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Minimod.MessageProcessor
{
    /// <summary>
    /// In-process message bus by label: every stream created with the same label shares one
    /// channel, so what one sends reaches everyone subscribed under that label (delivered on the
    /// given scheduler). Disposing a stream handle does not close the channel.
    /// </summary>
    public class MessageStream : IMessageStream
    {
        private static readonly ConcurrentDictionary<string, ISubject<object>> _channels = new ConcurrentDictionary<string, ISubject<object>>();

        private readonly ISubject<object> _channel;
        private readonly IScheduler _scheduler;

        private MessageStream(ISubject<object> channel, IScheduler scheduler)
        {
            _channel = channel;
            _scheduler = scheduler;
        }

        public static IMessageStream CreateLabeled(string label, IScheduler scheduler)
        {
            if (label == null) throw new ArgumentNullException("label");
            var channel = _channels.GetOrAdd(label, l => Subject.Synchronize(new Subject<object>()));
            return new MessageStream(channel, scheduler ?? Scheduler.Default);
        }

        public void Send<T>(T value)
        {
            _channel.OnNext(value);
        }

        public IDisposable Subscribe(IObserver<object> observer)
        {
            return _channel.ObserveOn(_scheduler).Subscribe(observer);
        }

        public void Dispose()
        {
        }
    }
}
