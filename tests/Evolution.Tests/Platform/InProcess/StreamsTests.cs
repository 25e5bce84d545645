/*
 * Exercises the stream helpers that turn a factory function into a sequence of items. Streamify
 * calls a failing factory again. The two UsePollingStrategy overloads, one enumerable and one
 * observable, run the factory round after round until cancelled. The last test checks that
 * StreamResponseDTO replays its events or turns its stored exception into an observable error.
 * Every factory counts its calls in a captured local, so the expected output can be traced round
 * by round.
 */
using Evolution.Tests.Platform.Hosting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Evolution.Platform.Streams;
using Evolution.Streams;
using Xunit;

namespace Evolution.Tests.Platform.InProcess
{
    public class StreamsTests
    {
        [Fact]
        public async Task Streamify_calls_the_factory_again_after_it_fails()
        {
            // The first call throws and the second succeeds, so the result proves there was
            // exactly one retry.
            int calls = 0;
            Func<bool, IEnumerable<int>> factory = replay =>
            {
                if (++calls == 1) throw new TimeoutException("backend busy");
                return new[] { 1, 2, 3 };
            };

            // Timeout makes a retry that never comes fail the test instead of hanging it.
            var items = await factory.Streamify(new RecordingLogger()).ToList().Timeout(TimeSpan.FromSeconds(5));

            Assert.Equal(new[] { 1, 2, 3 }, items);
            Assert.Equal(2, calls);
        }

        [Fact]
        public void Polling_enumerates_each_round_waits_on_empty_ones_and_backs_off_on_errors()
        {
            int round = 0;
            Func<IEnumerable<string>> factory = () =>
            {
                // Round 1 gives two items, round 2 is empty, round 3 throws, and later rounds give
                // "r" plus the round number.
                switch (++round)
                {
                    case 1: return new[] { "a", "b" };
                    case 2: return new string[0];
                    case 3: throw new TimeoutException("backend busy");
                    default: return new[] { "r" + round };
                }
            };
            using (var cancel = new CancellationTokenSource())
            {
                // Both delay tables hold only 10 ms, which keeps the waits after the empty round
                // and the error short. Take(4) stops after a, b, r4 and r5.
                var items = factory.UsePollingStrategy(cancel.Token, new RecordingLogger(), new[] { TimeSpan.FromMilliseconds(10) }, new[] { TimeSpan.FromMilliseconds(10) })
                    .Take(4).ToList();

                Assert.Equal(new[] { "a", "b", "r4", "r5" }, items);
                cancel.Cancel();
                // A token that is already cancelled gives an empty sequence, so the factory is not
                // enumerated again here.
                Assert.Empty(factory.UsePollingStrategy(cancel.Token, new RecordingLogger(), new long[] { 10 }));
            }
        }

        [Fact]
        public async Task Observable_polling_repeats_rounds_without_slowing_down_and_retries_errors()
        {
            int round = 0;
            Func<IObservable<int>> factory = () =>
            {
                // Round 2 throws and every other round emits its own number.
                if (++round == 2) throw new TimeoutException("backend busy");
                return Observable.Return(round);
            };
            using (var cancel = new CancellationTokenSource())
            {
                // the error delay table would add 20 ms + 100 ms + 500 ms + 1 s + 5 s + ... if rounds counted as retries
                var items = await factory.UsePollingStrategy(cancel.Token, new RecordingLogger(), new[] { TimeSpan.FromMilliseconds(10) })
                    .Take(8).ToList().Timeout(TimeSpan.FromSeconds(3));

                // The 2 is missing because round 2 failed, and polling carried on with round 3.
                // Eight items need nine rounds, so 1 and then 3 through 9.
                Assert.Equal(new[] { 1, 3, 4, 5, 6, 7, 8, 9 }, items);

                cancel.Cancel();
                // After cancellation, the observable form still yields one more round (10) and
                // then completes.
                Assert.Equal(new[] { 10 }, await factory.UsePollingStrategy(cancel.Token, new RecordingLogger(), new long[] { 10 }).ToList());
            }
        }

        [Fact]
        public async Task Stream_response_gives_its_events_or_fails_with_its_error()
        {
            // The two events carry payloads of different types with sequence numbers 1 and 2.
            var ok = StreamResponseDTO.FromEvents(new[] { new DataWireFormat("x", 1), new DataWireFormat(2, 2) });
            var events = await ok.GetObservable(null).ToList();
            Assert.Equal(new long[] { 1, 2 }, events.Select(e => e.SeqNo));

            var failed = StreamResponseDTO.FromException<object>(new TimeoutException("late"));
            var error = await Assert.ThrowsAsync<Exception>(async () => await failed.GetObservable(null).ToList());
            // The error message is "Stream error ", then the exception's full type name, a comma
            // and the original message.
            Assert.Equal("Stream error System.TimeoutException, late", error.Message);
        }
    }
}
