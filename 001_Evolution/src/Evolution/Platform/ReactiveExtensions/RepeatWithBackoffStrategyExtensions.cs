/*
 * Re-subscribes to a source each time it completes, while a condition on the attempt count holds,
 * and delays every re-subscription after the first. One overload takes the delay from a function
 * of the attempt number; the other takes it from the last item the source produced. Both wrap
 * their state in Observable.Defer so each subscriber gets its own counter and delay.
 */
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Evolution.Platform.ReactiveExtensions
{
    public static class RepeatWithBackoffStrategyExtensions
    {
        /// <summary>
        /// The delay is n squared seconds: 1 gives 1 s, 2 gives 4 s, 3 gives 9 s.
        /// </summary>
        public static readonly Func<int, TimeSpan> ExponentialBackoff = ((n) => TimeSpan.FromSeconds(Math.Pow(n,2)));

        public static IObservable<T> RepeatWithBackoffStrategy<T>(this IObservable<T> source, Func<int, bool> repeatCondition, Func<int, TimeSpan> strategy = null, IScheduler scheduler = null)
        {
            // The default comes from RxExtensions, which uses the same n squared seconds formula.
            strategy = strategy ?? RxExtensions.ExponentialBackoff;
            scheduler = scheduler ?? CurrentThreadScheduler.Instance;

            // Kept per subscriber, so each subscription starts from the first attempt.
            return Observable.Defer(() => {
            int attempt = 0;

            return Observable
                .Repeat(Observable.Defer(() => attempt == 0 ? source : source.DelaySubscription(strategy(attempt), scheduler)), 1)
                .DoWhile(() => repeatCondition(++attempt));
            });
        }

        /// <summary>
        /// get the delay from the last SUCCESSFUL onnext
        /// </summary>
        public static IObservable<T> RepeatWithBackoffStrategy<T>(this IObservable<T> source, TimeSpan default_delay, Func<T, TimeSpan> selector, Func<int, bool> repeatCondition, IScheduler scheduler = null)
        {   
            scheduler = scheduler ?? CurrentThreadScheduler.Instance;

            return Observable.Defer(() => {
            int attempt = 0;

            // Holds the delay chosen by the latest item, carried over to the next round; kept per
            // subscriber.
            TimeSpan delay = default_delay;

            return Observable
                .Repeat(Observable.Defer(() =>
                {
                    // Every item passes through the selector and its delay is stored before the
                    // item is forwarded, so the last item of a round sets the wait before the
                    // next; a round with no items keeps the previous delay, starting from
                    // default_delay.
                    var resrc = Observable.Create<T>(obs => source.Select(s => new Tuple<T, TimeSpan>(s, selector(s))).Subscribe(v =>
                        {
                            delay = v.Item2;

                            obs.OnNext(v.Item1);
                        }, err => obs.OnError(err), () => obs.OnCompleted()));

                    return attempt == 0 ? resrc : resrc.DelaySubscription(delay, scheduler);
                }), 1)
                .DoWhile(() => repeatCondition(++attempt));
            });
        }
    }
}
