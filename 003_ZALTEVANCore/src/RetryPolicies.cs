/*
 * Builds ShouldRetryPolicy values, each from a factory lambda that returns a predicate deciding,
 * for a retry count and an exception, whether to retry and how long to wait through the out
 * parameter. NoRetry always refuses. The Backoff overloads stop once the count passes max_retries
 * and otherwise pick a delay from a caller-supplied table. The ExponentialBackoff overloads
 * compute a randomized, capped delay with RandomExponential and stop either past a retry count or
 * past a wall-clock deadline.
 */
using System;
using System.Linq;

namespace ZALTEVAN.Core
{
    public static class RetryPolicies
    {
        public static ShouldRetryPolicy NoRetry()
        {
            return new ShouldRetryPolicy(() => (int retryCount, Exception exception, out TimeSpan retryInterval) =>
                {
                    // The out parameter must be assigned even when the predicate declines to
                    // retry.
                    retryInterval = TimeSpan.Zero;
                    return false;
                });
        }

        public static ShouldRetryPolicy Backoff(int max_retries, params TimeSpan[] delays)
        {
            return new ShouldRetryPolicy(() => (int retryCount, Exception exception, out TimeSpan delay) =>
            {
                // Counts up to and including max_retries are retried; with max_retries 2, count 3
                // is the first refusal.
                if (retryCount > max_retries)
                {
                    delay = TimeSpan.FromMilliseconds(0);
                    return false;
                }
                else
                {
                    var intervals = delays.Count();
                    // The count is clamped into 1..number of delays, so the last delay repeats for
                    // later retries: with delays {1s, 2s, 5s} and max_retries 5, count 4 still
                    // waits 5s and count 6 stops.
                    if (retryCount < 1) retryCount = 1;
                    if (retryCount >= intervals) retryCount = intervals;
                    delay = delays[retryCount - 1];
                    return true;
                }
            });
        }

        public static ShouldRetryPolicy Backoff(int max_retries, Func<Exception, bool> retry_condition, params TimeSpan[] delays)
        {
            return new ShouldRetryPolicy(() => (int retryCount, Exception exception, out TimeSpan delay) =>
            {
                if (retryCount > max_retries)
                {
                    delay = TimeSpan.FromMilliseconds(0);
                    return false;
                }
                else
                {
                    var intervals = delays.Count();
                    if (retryCount < 1) retryCount = 1;
                    if (retryCount >= intervals) retryCount = intervals;
                    delay = delays[retryCount - 1];
                    // This is the same table lookup as the other overload, but retry_condition
                    // decides for the given exception whether to retry; the delay is set either
                    // way.
                    return retry_condition(exception);
                }
            });
        }

        public static ShouldRetryPolicy ExponentialBackoff(
            TimeSpan max_wait_time,
            TimeSpan minBackoff,
            TimeSpan maxBackoff,
            TimeSpan deltaBackoff)
        {
            return new ShouldRetryPolicy(() =>
                                         {
                                             // The deadline is fixed when the outer factory runs,
                                             // not when ExponentialBackoff is called, so each
                                             // predicate the factory produces gets its own
                                             // max_wait_time window.
                                             var deadline = DateTimeOffset.UtcNow + max_wait_time;
                                             return (int retryCount, Exception exception, out TimeSpan delay) =>
                                                 {
                                                     // The delay is computed before the deadline check,
                                                     // so it is filled in even when the predicate returns
                                                     // false.
                                                     delay = RandomExponential(
                                                      retryCount, minBackoff, maxBackoff, deltaBackoff);

                                                     if (DateTimeOffset.UtcNow > deadline)
                                                     {
                                                         return false;
                                                     }
                                                     return true;
                                                 };
                                         });
        }

        public static ShouldRetryPolicy ExponentialBackoff(
            int max_retries, 
            TimeSpan minBackoff,
            TimeSpan maxBackoff,
            TimeSpan deltaBackoff)
        {
            return new ShouldRetryPolicy(() => (int retryCount, Exception exception, out TimeSpan delay) =>
            {
                delay = RandomExponential(retryCount, minBackoff, maxBackoff, deltaBackoff);

                // Unlike the deadline variant, this one stops purely on count, whatever the
                // elapsed time.
                if (retryCount > max_retries)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            });
        }

        private static TimeSpan RandomExponential(
            int retryCount,
            TimeSpan minBackoff,
            TimeSpan maxBackoff,
            TimeSpan deltaBackoff)
        {
            // The generator is seeded from a fresh Guid's hash, so separate calls made close
            // together do not share a seed.
            Random random = new Random(Guid.NewGuid().GetHashCode());
            // The growth factor is 2^retryCount − 1, times a random whole number of milliseconds
            // in [0.8·delta, 1.2·delta), since Next's upper bound is exclusive. Retry count 0
            // gives zero, leaving just minBackoff.
            double boff = (Math.Pow(2.0, retryCount) - 1.0) * random.Next((int)(deltaBackoff.TotalMilliseconds * 0.8), (int)(deltaBackoff.TotalMilliseconds * 1.2));
            // Example: retryCount 2 with delta 100ms drawing 100, min 50ms and max 1s gives 3·100
            // + 50 = 350ms. retryCount 5 gives 31·100 + 50 = 3150ms, which is capped to 1000ms.
            int milliseconds = (int)Math.Min(minBackoff.TotalMilliseconds + boff, maxBackoff.TotalMilliseconds);
            TimeSpan retryInterval = TimeSpan.FromMilliseconds(milliseconds);
            return retryInterval;
        }
    }
}
