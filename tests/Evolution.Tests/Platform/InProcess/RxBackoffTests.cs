/*
 * Tests the retry and repeat operators, which resubscribe to a source after a delay chosen by a
 * backoff strategy, and the strategy tables themselves. A HistoricalScheduler acts as a virtual
 * clock: nothing runs until AdvanceBy, and each subscription to the cold source records its
 * virtual time, so the asserted lists show the waits between attempts. Retry resubscribes after an
 * error while the count and predicate allow it; repeat resubscribes after completion while the
 * count condition holds. Each new subscriber starts its own schedule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using Evolution.Platform.ReactiveExtensions;
using Xunit;

namespace Evolution.Tests.Platform.InProcess
{
    public class RxBackoffTests
    {
        /// <summary>
        /// A cold source that fails its first `failures` subscriptions and then yields "ok"; it records the (virtual) time of each subscription.
        /// </summary>
        private static IObservable<string> Source(IScheduler clock, int failures, List<TimeSpan> subscribed, Exception error = null)
        {
            return Observable.Defer(() =>
            {
                // Virtual time starts at DateTimeOffset.MinValue, so subtracting it gives the time
                // since the start.
                subscribed.Add(clock.Now - DateTimeOffset.MinValue);
                // The count already includes this subscription, so exactly the first `failures`
                // subscriptions fail.
                return subscribed.Count <= failures
                    ? Observable.Throw<string>(error ?? new TimeoutException())
                    : Observable.Return("ok");
            });
        }

        [Fact]
        public void Retry_resubscribes_after_the_strategy_delay_of_each_attempt()
        {
            var clock = new HistoricalScheduler();
            var subscribed = new List<TimeSpan>();
            var got = new List<string>();
            // With a strategy of 10·n seconds, the waits are 10 s after failure 1 and 20 s after
            // failure 2, so subscriptions fall at 0, 10 and 30 s.
            Source(clock, 2, subscribed)
                .RetryWithBackoffStrategy(3, n => TimeSpan.FromSeconds(10 * n), scheduler: clock)
                .Subscribe(got.Add);

            // Five virtual minutes is more than enough for every delay to elapse.
            clock.AdvanceBy(TimeSpan.FromMinutes(5));
            Assert.Equal(new[] { TimeSpan.Zero, TimeSpan.FromSeconds(10), TimeSpan.FromSeconds(30) }, subscribed);
            Assert.Equal(new[] { "ok" }, got);
        }

        [Theory]
        [InlineData(true, 3)]   // retryable: given up after retryCount subscriptions
        [InlineData(false, 1)]  // not retryable: passed on at once
        public void Retry_gives_up_with_the_source_error(bool retryable, int subscriptions)
        {
            var clock = new HistoricalScheduler();
            var subscribed = new List<TimeSpan>();
            Exception error = null;
            var boom = new InvalidOperationException("boom");
            // The source would fail ten times. A retryable error gives up after 3 subscriptions
            // and passes on the source's own exception, not a wrapper.
            Source(clock, 10, subscribed, boom)
                .RetryWithBackoffStrategy(3, n => TimeSpan.FromSeconds(1), e => retryable, clock)
                .Subscribe(_ => { }, e => error = e);

            clock.AdvanceBy(TimeSpan.FromMinutes(1));
            Assert.Same(boom, error);
            Assert.Equal(subscriptions, subscribed.Count);
        }

        [Fact]
        public void Repeat_waits_the_strategy_delay_between_rounds_while_the_condition_holds()
        {
            var clock = new HistoricalScheduler();
            var subscribed = new List<TimeSpan>();
            var got = new List<string>();
            bool completed = false;
            // The wait after round n is n seconds, so rounds fall at 0, 1 and 3 s; n < 3 stops
            // after the third round and the sequence completes.
            Source(clock, 0, subscribed)
                .RepeatWithBackoffStrategy(n => n < 3, n => TimeSpan.FromSeconds(n), clock)
                .Subscribe(got.Add, () => completed = true);

            clock.AdvanceBy(TimeSpan.FromMinutes(1));
            Assert.Equal(new[] { TimeSpan.Zero, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(3) }, subscribed);
            Assert.Equal(3, got.Count);
            Assert.True(completed);
        }

        [Fact]
        public void Repeat_with_selector_waits_the_delay_chosen_by_the_last_item()
        {
            var clock = new HistoricalScheduler();
            var subscribed = new List<TimeSpan>();
            // The selector reads subscribed.Count when the item arrives, so 1 gives 5 s and 2
            // gives 10 s, for times 0, 5 and 15 s; the fixed 99 s is not used here.
            Source(clock, 0, subscribed)
                .RepeatWithBackoffStrategy(TimeSpan.FromSeconds(99), item => TimeSpan.FromSeconds(subscribed.Count * 5), n => n < 3, clock)
                .Subscribe(_ => { });

            clock.AdvanceBy(TimeSpan.FromMinutes(1));
            Assert.Equal(new[] { TimeSpan.Zero, TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(15) }, subscribed);
        }

        [Fact]
        public void Each_subscriber_starts_its_own_retries()
        {
            var clock = new HistoricalScheduler();
            var subscribed = new List<TimeSpan>();
            // every first try of a subscriber fails, its retry succeeds
            var source = Observable.Defer(() =>
            {
                subscribed.Add(clock.Now - DateTimeOffset.MinValue);
                return subscribed.Count % 2 == 1 ? Observable.Throw<string>(new TimeoutException()) : Observable.Return("ok");
            });
            // The operator is built once and subscribed twice, at 0 and at 60 s.
            var shared = source.RetryWithBackoffStrategy(3, n => TimeSpan.FromSeconds(10 * n), scheduler: clock);
            shared.Subscribe(_ => { });
            clock.AdvanceBy(TimeSpan.FromMinutes(1));
            shared.Subscribe(_ => { });
            clock.AdvanceBy(TimeSpan.FromMinutes(1));

            // The second subscriber's retry waits 10 s again, not 20, so its attempt count starts
            // over.
            Assert.Equal(new[] { TimeSpan.Zero, TimeSpan.FromSeconds(10), TimeSpan.FromMinutes(1), TimeSpan.FromSeconds(70) }, subscribed);
        }

        [Fact]
        public void Each_subscriber_starts_its_own_repeats()
        {
            var clock = new HistoricalScheduler();
            var subscribed = new List<TimeSpan>();
            var source = Source(clock, 0, subscribed);
            var counted = source.RepeatWithBackoffStrategy(n => n < 2, n => TimeSpan.FromSeconds(10 * n), clock);
            var selected = source.RepeatWithBackoffStrategy(TimeSpan.FromSeconds(99), item => TimeSpan.FromSeconds(10), n => n < 2, clock);
            // Each subscription, counted or selected, gets two rounds ten seconds apart: counted
            // waits 10·1 s before stopping at n = 2, and selected always picks 10 s.
            foreach (var repeated in new[] { counted, counted, selected, selected })
            {
                repeated.Subscribe(_ => { });
                clock.AdvanceBy(TimeSpan.FromMinutes(1));
            }

            var minute = TimeSpan.FromMinutes(1);
            // Each minute mark i pairs with i minutes plus ten seconds.
            Assert.Equal(Enumerable.Range(0, 4).SelectMany(i => new[] { i * minute, i * minute + TimeSpan.FromSeconds(10) }), subscribed);
        }

        [Theory]
        [InlineData(0, 100)]      // below min: min
        [InlineData(1, 1000)]     // 1 s squared
        [InlineData(2, 4000)]
        [InlineData(10, 30000)]   // above max: max
        public void ExponentialBackoffMs_is_n_squared_seconds_within_the_bounds(int n, double ms)
        {
            // The delay is n squared seconds, clamped to the bounds: 0 is raised to 100 ms, and 10
            // (100 s) is cut to 30 s.
            Assert.Equal(TimeSpan.FromMilliseconds(ms), BackoffStrategies.ExponentialBackoffMs(100, 30000)(n));
        }

        [Fact]
        public void Backoff_tables_reuse_the_last_delay_and_within_caps_at_max()
        {
            // Index 0 gives 250 ms, and index 1 and every later index give the last entry, 1000
            // ms.
            var table = BackoffStrategies.BackoffDelay(250, 1000);
            Assert.Equal(new[] { 250.0, 1000.0, 1000.0 }, new[] { table(0).TotalMilliseconds, table(1).TotalMilliseconds, table(7).TotalMilliseconds });
            var within = RxExtensions.ExponentialBackoffWithin(TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(30));
            // 3 gives 9 s, and 6 gives the 30 s maximum.
            Assert.Equal(new[] { 9.0, 30.0 }, new[] { within(3).TotalSeconds, within(6).TotalSeconds });
        }
    }
}
