/*
 * Keeps a replay of the most recent pushed objects and exposes filtered, shared views of them.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using JalveTix.DataStream;

namespace Evolution.Hubs.EventStore
{
    public class InMemoryBuffer
    {
        private Subject<object> _subject;
        private IObservable<object> _buffer;

        public InMemoryBuffer(int max_len)
        {
            _subject = new Subject<object>();
            // Connecting at once keeps up to max_len items even before anyone subscribes.
            var replay = _subject.Replay(max_len);
            replay.Connect();
            _buffer = replay;
        }

        public void PushTail(object element)
        {
            _subject.OnNext(element);
        }

        
        public IObservable<T> GetTailAfter<T>(long lastSeqNo) where T : IHaveSequenceNumber
        {
            // Publish().RefCount() shares one underlying subscription; a subscriber joining while
            // it is active gets only new items, not the replay.
            return _buffer.OfType<T>().Where(it => it.SeqNo > lastSeqNo).Publish().RefCount();
        }

        public IObservable<T> GetTailWhere<T>(Func<T, bool> condition)
        {
            return _buffer.OfType<T>().Where(it => condition(it)).Publish().RefCount();
        }


    }

}
