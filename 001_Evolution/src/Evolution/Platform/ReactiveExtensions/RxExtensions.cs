/*
 * Delay functions for backoff and a retry operator that re-subscribes to a failing source, waiting
 * longer before each new attempt. A predicate decides which errors are retried; other errors end
 * the sequence at once, even when retries remain. Per-subscriber attempt counting relies on
 * Observable.Defer.
 */
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Linq;

namespace Evolution.Platform.ReactiveExtensions
{
    public static class RxExtensions
    {
        public static readonly Func<int, TimeSpan> ExponentialBackoff = ((n) => TimeSpan.FromSeconds(Math.Pow(n, 2)));

        public static Func<int, TimeSpan> ExponentialBackoffWithin(TimeSpan min_delay, TimeSpan max_delay)
        {
            double seconds_min = min_delay.TotalSeconds;

            if(seconds_min < 0.010)
                seconds_min = 0.010;

            double seconds_max = max_delay.TotalSeconds;

            double K = seconds_min;         

            // Delay is K*(K*n)^2 seconds capped at the maximum, with K the minimum in seconds,
            // floored at 0.010. With min 1 s and max 30 s: n=1 gives 1 s, n=3 gives 9 s, n=6 gives
            // 36 s capped to 30 s; n=0 gives 0.
            return ((n) => TimeSpan.FromSeconds(Math.Min(K * Math.Pow(K*n, 2), seconds_max)));
        }

        public static readonly Func<Exception, bool> RetryOnAnyException = (_=>true);

        public static IObservable<T> RetryWithBackoffStrategy<T>(this IObservable<T> source, int retryCount = 3,  Func<int, TimeSpan> strategy = null, Func<Exception, bool> retryOnError = null, IScheduler scheduler = null)
        {
            strategy = strategy ?? ExponentialBackoff;

            retryOnError = retryOnError ?? RetryOnAnyException;

            // Counts subscriptions to the deferred block across the retries of one subscriber;
            // each subscriber (and each repeat round) starts again from the first attempt.
            return Observable.Defer(() => {
            int attempt = 0;

            return Observable.Defer(() =>
            {
                // The nth subscription waits strategy(n-1), so with the default strategy attempt 2
                // waits 1 s and attempt 3 waits 4 s.
                int n = ++attempt;

                return (n == 1 ? source ://don't backoff the first attempt
                    source.RxDelaySubscription(strategy(attempt - 1), scheduler)) //the first delay applied is 1 second...
                       .Select(item => new Tuple<bool, T, Exception>(true, item, null))
                       .Catch<Tuple<bool, T, Exception>, Exception>(e =>
                       {
                           if (retryOnError(e))
                           {
                               return Observable.Throw<Tuple<bool, T, Exception>>(e);
                           }
                           return Observable.Return(new Tuple<bool, T, Exception>(false, default(T), e));
                       });
            })
                .Retry(retryCount)
                .SelectMany(t => t.Item1 ?
                        Observable.Return(t.Item2) :
                        Observable.Throw<T>(t.Item3));
            });
        }

        public static IObservable<T> RxDelaySubscription<T>(this IObservable<T> source, TimeSpan delay, IScheduler scheduler = null) 
        {                      
            // The source is subscribed only when the timer fires; with no scheduler, Timer's
            // default scheduler is used.
            if(scheduler == null)
                return Observable.Timer(delay).SelectMany(_ => source);
            else
                return Observable.Timer(delay, scheduler).SelectMany(_ => source);
        }
    }
}
