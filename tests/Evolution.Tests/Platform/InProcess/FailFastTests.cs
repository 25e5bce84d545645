/*
 * Tests the fail-fast wrapper around services. After a network-type failure it rejects calls with
 * FailFastException, without reaching the service, until its policy lets calls through again,
 * either after a count or after a time span. Other errors pass through without turning rejection
 * on. Each test counts the calls that reach the wrapped service to show which ones were rejected.
 * The last test checks AndThen composition of services and functions.
 */
using Evolution.Tests.Platform.Hosting;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;
using ZALTEVAN.Core;

namespace Evolution.Tests.Platform.InProcess
{
    public class FailFastTests
    {
        /// <summary>
        /// A service that throws the queued errors in turn, then answers its request + 1; it counts the calls that reach it.
        /// </summary>
        private static IService<int, int> Flaky(Queue<Exception> errors, Func<int> reached)
        {
            // Errors are thrown directly from the function rather than returned as a faulted task,
            // and the assertions show the wrappers still treat them as the call's failure.
            return ServiceFactory<int, int>.FromFunction(n =>
            {
                reached();
                if (errors.Count > 0) throw errors.Dequeue();
                return Task.FromResult(n + 1);
            });
        }

        [Fact]
        public async Task After_a_network_failure_calls_are_rejected_until_the_counter_runs_out()
        {
            int reached = 0;
            // With a counter of 3, the failure is followed by two rejected calls, and the fourth
            // call reaches the service again.
            var service = Flaky(new Queue<Exception>(new[] { new HttpRequestException("down") }), () => ++reached)
                .WithFailFast(FailFastPolicies.FailFastByCounter(3), new RecordingLogger());

            await Assert.ThrowsAsync<HttpRequestException>(() => service.Apply(1));
            await Assert.ThrowsAsync<FailFastException>(() => service.Apply(1));
            await Assert.ThrowsAsync<FailFastException>(() => service.Apply(1));
            Assert.Equal(1, reached);
            Assert.Equal(2, await service.Apply(1));
            Assert.Equal(2, reached);
        }

        [Fact]
        public async Task Errors_that_are_not_network_failures_never_turn_rejection_on()
        {
            int reached = 0;
            var service = Flaky(new Queue<Exception>(new[] { new InvalidOperationException("bug") }), () => ++reached)
                .WithFailFast(FailFastPolicies.FailFastByCounter(3), new RecordingLogger());

            await Assert.ThrowsAsync<InvalidOperationException>(() => service.Apply(1));
            // InvalidOperationException does not count as a network failure, so the next call goes
            // straight through.
            Assert.Equal(2, await service.Apply(1));
        }

        [Fact]
        public async Task Deadline_policy_rejects_until_the_deadline_has_passed_since_the_failure()
        {
            int reached = 0;
            // Both SocketException and WebException count as network failures here.
            var service = Flaky(new Queue<Exception>(new Exception[] { new System.Net.Sockets.SocketException(), new System.Net.WebException("again") }), () => ++reached)
                .WithFailFast(TimeSpan.FromMilliseconds(800), new RecordingLogger());

            await Assert.ThrowsAsync<System.Net.Sockets.SocketException>(() => service.Apply(1));
            for (int i = 0; i < 5; i++)
                await Assert.ThrowsAsync<FailFastException>(() => service.Apply(1));
            // Waiting 1000 ms passes the 800 ms deadline.
            await Task.Delay(1000);
            // the next call goes through, fails again and turns rejection back on
            await Assert.ThrowsAsync<System.Net.WebException>(() => service.Apply(1));
            await Assert.ThrowsAsync<FailFastException>(() => service.Apply(1));
            // Only the two failing calls reached the service, and every rejected call stopped in
            // the wrapper.
            Assert.Equal(2, reached);
        }

        [Fact]
        public async Task Filter_form_guards_the_service_the_filter_is_bound_to()
        {
            int reached = 0;
            var inner = Flaky(new Queue<Exception>(new[] { new HttpRequestException("down") }), () => ++reached);
            // The filter starts with a policy that never rejects; WithFailFast gives it a
            // one-minute deadline and a limit of 2. Here the limit ends rejection first: one call
            // is rejected, then the service is reached again.
            var filter = new FailFast<int, int>(FailFastPolicies.NoFailFast(), new RecordingLogger())
                .WithFailFast(TimeSpan.FromMinutes(1), 2, new RecordingLogger());
            var service = filter.AndThen(inner);

            await Assert.ThrowsAsync<HttpRequestException>(() => service.Apply(1));
            await Assert.ThrowsAsync<FailFastException>(() => service.Apply(1));
            Assert.Equal(2, await service.Apply(1));
            Assert.Equal(2, reached);
        }

        [Fact]
        public async Task AndThen_passes_the_reply_on_and_a_failure_skips_the_next_step()
        {
            var doubled = ServiceFactory<int, int>.FromFunction(n => Task.FromResult(n * 2));
            var text = ServiceFactory<int, string>.FromFunction(n => Task.FromResult("#" + n));

            // 3 doubled is 6, plus one is 7, formatted as "#7".
            Assert.Equal("#7", await doubled.AndThen((int n) => n + 1).AndThen(text).Apply(3));

            bool ran = false;
            var failing = ServiceFactory<int, int>.FromFunction(n => { throw new ArgumentException("bad"); });
            // When the first service fails, neither a following function nor a following service
            // runs, and the original exception comes out.
            await Assert.ThrowsAsync<ArgumentException>(() => failing.AndThen(n => { ran = true; return n; }).Apply(1));
            await Assert.ThrowsAsync<ArgumentException>(() => failing.AndThen(text).Apply(1));
            Assert.False(ran);
        }
    }
}
