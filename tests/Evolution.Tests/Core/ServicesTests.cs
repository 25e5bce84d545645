/*
 * Tests how request/reply services are composed and wrapped. A counting filter and a JSON codec
 * are chained in front of a function service that takes and returns JSON strings. Other tests
 * cover function wrappers from several factories, how failures surface, a cold reactive wrapper, a
 * wrapper that clears the synchronization context while the inner service starts, and turning a
 * service factory into a service. Each test builds its own services, so no state is shared between
 * tests.
 */
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Xunit;
using ZALTEVAN.Core;

namespace Evolution.Tests.Core
{
    public class ServicesTests
    {
        /// <summary>Counts the requests that pass through it.</summary>
        class CountingFilter : Filter<AddRequest, AddReply, AddRequest, AddReply>
        {
            /// <summary>
            /// Incremented with Interlocked so the count stays exact if Apply runs on several
            /// threads; the test reads it only after both calls finish.
            /// </summary>
            public int Count;
            /// <summary>
            /// Passes the request on unchanged and returns the downstream task as it is, so replies
            /// and failures are untouched; only the count changes.
            /// </summary>
            public Task<AddReply> Apply(AddRequest req, IService<AddRequest, AddReply> service)
            {
                Interlocked.Increment(ref Count);
                return service.Apply(req);
            }
            public void Dispose() { }
        }

        /// <summary>
        /// The terminal service works on JSON strings. It deserializes an AddRequest, adds A and B,
        /// and serializes an AddReply tagged "json", so a reply with By == "json" shows the request
        /// went through the codec and reached this function.
        /// </summary>
        static IService<string, string> JsonAdder()
        {
            return ServiceFactory<string, string>.FromFunction(json =>
            {
                var req = JsonConvert.DeserializeObject<AddRequest>(json);
                return Tasks.FromResult(JsonConvert.SerializeObject(new AddReply { Sum = req.A + req.B, By = "json" }));
            });
        }

        [Fact]
        public async Task Function_service_behind_chained_filters_answers()
        {
            var counting = new CountingFilter();
            // filter + filter, then filter chain + service
            IService<AddRequest, AddReply> service = counting.AndThen(new JsonCodec<AddRequest, AddReply>()).AndThen(JsonAdder());

            // Two calls go through the same chain: 2 + 3 gives Sum 5, and the second call exists
            // only to drive the counter to 2.
            var reply = await service.Apply(new AddRequest { A = 2, B = 3 });
            await service.Apply(new AddRequest { A = 1, B = 1 });

            Assert.Equal(5, reply.Sum);
            Assert.Equal("json", reply.By);
            // The filter instance handed to AndThen is the one that saw both requests.
            Assert.Equal(2, counting.Count);

            // the other factories wrap a function the same way
            var fromFactory = new ServiceFactory().FromFunction<AddRequest, AddReply>(r => Tasks.FromResult(new AddReply { Sum = r.A * r.B }));
            // FromAsync takes a function that returns the reply directly. With A = 2 and B = 3 it
            // gives 2 - 3 = -1, while the factory version gives 2 * 3 = 6, so each assertion shows
            // which wrapper ran.
            var microAsync = MicroService.FromAsync<AddRequest, AddReply>(r => new AddReply { Sum = r.A - r.B });
            Assert.Equal(6, (await fromFactory.Apply(new AddRequest { A = 2, B = 3 })).Sum);
            Assert.Equal(-1, (await microAsync.Apply(new AddRequest { A = 2, B = 3 })).Sum);
        }

        /// <summary>
        /// The inner service fails in three ways: it throws synchronously, it returns a faulted
        /// task, or it returns text that is not JSON. Each failure must come back through the
        /// returned task.
        /// </summary>
        [Theory]
        [InlineData("sync-throw")]
        [InlineData("faulted")]
        [InlineData("bad-json")]
        public async Task Failures_come_back_as_the_faulted_task(string kind)
        {
            var boom = new InvalidOperationException("boom");
            IService<string, string> inner = ServiceFactory<string, string>.FromFunction(s =>
            {
                if (kind == "sync-throw") throw boom;
                if (kind == "faulted") return TaskFailed.FromException<string>(boom);
                // For "bad-json" the inner service succeeds; the failure comes from the codec
                // deserializing "not json" into an AddReply.
                return Tasks.FromResult("not json");
            });
            var service = new JsonCodec<AddRequest, AddReply>().AndThen(inner);

            Task<AddReply> task = null;
            // Record.Exception wraps only the Apply call, so a null result proves that nothing was
            // thrown synchronously for any of the three kinds.
            var direct = Record.Exception(() => { task = service.Apply(new AddRequest()); });
            Assert.Null(direct);

            // Awaiting the task surfaces the fault. For "sync-throw" and "faulted" it must be the
            // same exception instance, not a wrapper around it.
            var ex = await Record.ExceptionAsync(() => task);
            if (kind == "bad-json")
                Assert.IsAssignableFrom<JsonException>(ex);
            else
                Assert.Same(boom, ex);
        }

        [Fact]
        public async Task Reactive_service_is_cold_and_runs_per_subscription()
        {
            int calls = 0;
            Func<int, Task<int>> fn = x => { Interlocked.Increment(ref calls); return Tasks.FromResult(x * 10); };
            var inner = MicroService<int, int>.From(fn);
            // Apply(4) only builds the observable, and calls is still 0 afterwards.
            var observable = ReactiveMicroService<int, int>.From(inner).Apply(4);

            Assert.Equal(0, calls);
            Assert.Equal(40, await observable.FirstAsync());
            Assert.Equal(40, await observable.FirstAsync());
            // Each FirstAsync subscribes anew and runs the function once, so two awaits give two
            // calls, each yielding 4 * 10 = 40.
            Assert.Equal(2, calls);
        }

        [Fact]
        public void AsWithoutSC_clears_the_context_only_while_the_service_starts()
        {
            // A plain SynchronizationContext serves as a marker. seen starts out equal to it, so
            // only the inner function's write can turn it into null.
            var callerContext = new SynchronizationContext();
            SynchronizationContext seen = callerContext;
            var inner = ServiceFactory<int, int>.FromFunction(x => { seen = SynchronizationContext.Current; return Tasks.FromResult(x); });

            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(callerContext);
            try
            {
                // The inner function runs during Apply and records the context it saw. Null shows
                // AsWithoutSC removed the context for the start, and the next assertion shows the
                // caller's context was put back afterwards.
                var result = inner.AsWithoutSC().Apply(7);
                Assert.Null(seen);
                Assert.Same(callerContext, SynchronizationContext.Current);
                Assert.Equal(7, result.Result);
            }
            finally
            {
                // Restoring the context in finally keeps a failed assertion from leaving the
                // marker context on this thread.
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        class FixedFactory : IServiceFactory<int, int>
        {
            public Task<IService<int, int>> Apply() { return Tasks.FromResult(ServiceFactory<int, int>.FromFunction(x => Tasks.FromResult(x + 1))); }
            public void Dispose() { }
        }

        [Fact]
        public async Task CreateService_blocks_for_the_factory_result()
        {
            // CreateService turns the factory's service into a service directly; applied to 1, it
            // adds one and answers 2.
            var service = new FixedFactory().CreateService();
            Assert.Equal(2, await service.Apply(1));
        }
    }
}
