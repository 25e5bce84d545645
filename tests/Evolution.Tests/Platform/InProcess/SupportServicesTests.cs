/*
 * Checks several small in-process platform services, one per test: in-memory throttle counters,
 * local telemetry publishing, health checks, route-registration notifications, the service
 * locator, dialog message conversion and module descriptor loading. The Observer helper records
 * its name in a shared list. That shows the order in which observers are notified and where a
 * failure stops them. The locator test registers a container through a static entry point, and the
 * other locator-bound classes share the collection named in the attribute.
 */
using Evolution.Tests.Platform.Hosting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Throttle;
using Evolution.Platform.DialogMgr;
using Evolution.Platform.Matrix;
using Evolution.Platform.Services;
using JalveTix.Types.Activities.Message;
using Minimod.MessageProcessor;
using Xunit;
using Locator = Evolution.Platform.Core.ServiceLocator.ServiceLocator;

namespace Evolution.Tests.Platform.InProcess
{
    /// <summary>In the one collection of the test classes that register or read the process-wide ServiceLocator container, so they never run at once.</summary>
    [Collection("service-locator")]
    public class SupportServicesTests
    {
        /// <summary>
        /// A dedicated telemetry subtype lets the subscriber pick out this test's message by type.
        /// </summary>
        public class CallTelemetry : TelemetryMessage { public string Route { get; set; } }

        private class Observer : IRegisterHttpRoutesObserver
        {
            /// <summary>
            /// A negative delay_ms means the observer throws instead of recording its name.
            /// </summary>
            private readonly List<string> _seen; private readonly string _name; private readonly int _delay_ms;
            public Observer(List<string> seen, string name, int delay_ms) { _seen = seen; _name = name; _delay_ms = delay_ms; }
            public async Task OnRegisterRoutes()
            {
                // The throw happens before anything is added, so a failing observer never appears
                // in the seen list.
                if (_delay_ms < 0) throw new InvalidOperationException(_name + " failed");
                await Task.Delay(_delay_ms);
                // The lock keeps adds to the shared list safe if continuations resume on different
                // threads.
                lock (_seen) _seen.Add(_name);
            }
        }

        [Fact]
        public void Throttle_counts_units_per_key_within_the_sliding_period()
        {
            // The counters forget units older than 800 ms.
            var repo = new ThrottleCountersInmemoryRepository(TimeSpan.FromMilliseconds(800));
            repo.Increment("ana");
            repo.Add("ana", 3);
            repo.AddSingle("ana");
            repo.AddSingle("bob");

            // For ana, 1 + 3 + 1 gives 5, and bob's single unit is counted apart.
            Assert.Equal(5, repo.GetThrottleCounterOf("ana").GetCounter());
            Assert.Equal(1, repo.GetThrottleCounterOf("bob").GetCounter());
            // A key that was never incremented gives null, not a zero counter.
            Assert.Null(repo.GetThrottleCounterOf("eve"));

            // Sleeping 1000 ms, longer than the 800 ms period, drops ana's earlier five units, so
            // the new increment leaves the count at 1.
            Thread.Sleep(1000);
            repo.Increment("ana");
            var ana = repo.GetThrottleCounterOf("ana");
            Assert.Equal(1, ana.GetCounter());
            // An entry updated just now is not yet disposable.
            Assert.False(ana.CanBeDisposed());
            Assert.True(new ThrottleCountersEntry(TimeSpan.FromSeconds(1)).CanBeDisposed()); // never updated
        }

        [Fact]
        public async Task Telemetry_publish_reaches_subscribers_of_the_telemetry_stream()
        {
            var message = new CallTelemetry { CorrelationId = Guid.NewGuid().ToString(), Route = "v1/x" };
            // The subscription is made before Publish so the message cannot be missed. Filtering
            // on the Guid correlation id ignores other telemetry on the shared stream, and Timeout
            // keeps a lost message from hanging the test.
            var received = MessageStream.CreateLabeled("telemetry", Scheduler.Immediate)
                .OfType<CallTelemetry>().Where(m => m.CorrelationId == message.CorrelationId)
                .FirstAsync().Timeout(TimeSpan.FromSeconds(5)).ToTask();

            Assert.True(await new LocalBusTelemetryServices().Publish(message));
            // Same proves the subscriber got the very instance that was published.
            Assert.Same(message, await received);
        }

        [Fact]
        public async Task Health_controller_runs_every_registered_check_in_order()
        {
            var controller = new BasicHealthController();
            IHealth health = controller;
            // Three checks are registered: one that returns a response, one that throws, and one
            // that returns null.
            await health.RegisterHealthCheck(() => Task.FromResult(new HealthCheckResponse { InstanceID = "i-1" }));
            await health.RegisterHealthCheck(() => { throw new InvalidOperationException("disk full"); });
            await health.RegisterHealthCheck(() => Task.FromResult<HealthCheckResponse>(null));

            var statuses = (await ((IHealthRepository)controller).InvokeRegisteredHealthChecks()).ToList();

            // Each check gives a status, including the one that threw.
            Assert.Equal(3, statuses.Count);
            Assert.Equal("i-1", statuses[0].InstanceID);
            // For a successful check, the status copies the InstanceID and holds the response
            // itself as Result.
            Assert.Equal("i-1", ((HealthCheckResponse)statuses[0].Result).InstanceID);
            // A throwing check's Result is the exception message.
            Assert.Equal("disk full", statuses[1].Result);
            // A null response gives a null Result rather than an error.
            Assert.Null(statuses[2].Result);
        }

        [Fact]
        public async Task Route_events_reach_observers_in_subscription_order_and_stop_at_a_failure()
        {
            var seen = new List<string>();
            var events = new ServiceEventsSubscriptions();
            ((IServiceEvents)events).Subscribe(new Observer(seen, "slow", 50));
            events.Subscribe(new Observer(seen, "fast", 0));
            await ((IServiceEventsNotifier)events).NotifyOnRegisterHttpRoutesEvent();
            Assert.Equal(new[] { "slow", "fast" }, seen);

            // "broken" throws, and "after" is subscribed behind it to show whether notification
            // continues.
            events.Subscribe(new Observer(seen, "broken", -1));
            events.Subscribe(new Observer(seen, "after", 0));
            seen.Clear();
            await Assert.ThrowsAsync<InvalidOperationException>(() => events.NotifyOnRegisterHttpRoutesEvent());
            // Only the first two observers ran again, so the exception ends the notification and
            // propagates to the caller.
            Assert.Equal(new[] { "slow", "fast" }, seen);
        }

        [Fact]
        public void Service_locator_resolves_from_the_registered_container()
        {
            var container = new Container();
            var controller = new BasicHealthController();
            container.Register<IHealth>(controller);
            container.Register<IHealthRepository>("named", c => controller);
            // A factory that takes a TimeSpan argument, which Get passes through at resolve time.
            container.Register<ThrottleCountersInmemoryRepository, TimeSpan>((c, period) => new ThrottleCountersInmemoryRepository(period));
            // This sets the container that the static Locator resolves from, for the whole
            // process.
            Locator.Register(container);

            Assert.Same(controller, Locator.Get<IHealth>());
            Assert.Same(controller, Locator.Get<IHealthRepository>("named"));
            // The 7-second argument reaches the factory and comes back as the repository's Period.
            Assert.Equal(TimeSpan.FromSeconds(7), Locator.Get<ThrottleCountersInmemoryRepository, TimeSpan>(TimeSpan.FromSeconds(7)).Period);
            // TryGet returns null both for an unregistered type and for an unknown name. Get
            // throws instead.
            Assert.Null(Locator.TryGet<IServiceEvents>());
            Assert.Null(Locator.TryGet<IHealth>("other"));
            Assert.ThrowsAny<Exception>(() => Locator.Get<IServiceEvents>());
        }

        [Fact]
        public void Dialog_message_json_becomes_a_text_message_with_utc_dates()
        {
            // The dialog message travels as JSON text inside Message, with a send time at a +02:00
            // offset.
            var dto = new MessageDTO { Message = "{\"DialogId\":\"d-1\",\"Content\":\"hola\",\"SentTimeUTC\":\"2026-03-01T10:00:00+02:00\"}" };
            var text = dto.ToTextMessage();

            Assert.Equal(("d-1", "hola"), (text.DialogId, text.Content));
            // 10:00 at +02:00 becomes 08:00 UTC.
            Assert.Equal(new DateTime(2026, 3, 1, 8, 0, 0, DateTimeKind.Utc), text.SentTimeUTC);
            Assert.Equal(DateTimeKind.Utc, text.SentTimeUTC.Value.Kind);
            // A DTO with no Message fails with an ArgumentException or a subtype.
            Assert.ThrowsAny<ArgumentException>(() => new MessageDTO().ToTextMessage());
        }

        [Fact]
        public void Module_descriptor_loads_from_the_json_sibling_and_logs_a_failed_read()
        {
            var dir = Path.Combine(Path.GetTempPath(), "evo-inproc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "demo.json"),
                "{\"ModuleName\":\"demo\",\"LogLevel\":2,\"BaseUri\":\"http://127.0.0.1:8085/\",\"Settings\":{\"A\":1}," +
                "\"Services\":[{\"ServiceName\":\"Evolution.Platform.Core.Runtime.ProcessRunnerService\",\"AssemblyName\":\"Evolution.Platform\",\"ServiceParameters\":{\"cmd\":\"echo\"},\"Timeout\":\"00:00:10\"}]}");
            File.WriteAllText(Path.Combine(dir, "broken.json"), "{\"ModuleName\":");
            var log = new RecordingLogger();

            // It asks for demo.cfg but reads the demo.json next to it. The Info line names that
            // json path.
            var desc = MatrixModuleDescriptorFactory.LoadFromFile(Path.Combine(dir, "demo.cfg"), log);
            // LogLevel is read as 2, and the port 8085 comes from parsing BaseUri.
            Assert.Equal(("demo", 2, 8085), (desc.ModuleName, desc.LogLevel.Value, desc.BaseUri.Port));
            var service = desc.Services.Single();
            // The Timeout text "00:00:10" becomes ten seconds, and ServiceParameters is read as a
            // dictionary.
            Assert.Equal(("Evolution.Platform", "echo", TimeSpan.FromSeconds(10)), (service.AssemblyName, service.ServiceParameters["cmd"], service.Timeout.Value));
            Assert.Contains(log.Lines, l => l.StartsWith("Info: CONFIGURATION: " + Path.Combine(dir, "demo.json")));

            // A missing file and truncated JSON each fail with their own exception type.
            Assert.Throws<FileNotFoundException>(() => MatrixModuleDescriptorFactory.LoadFromFile(Path.Combine(dir, "absent.json"), log));
            Assert.ThrowsAny<Newtonsoft.Json.JsonException>(() => MatrixModuleDescriptorFactory.LoadFromFile(Path.Combine(dir, "broken.json"), log));
            // Each of the two failed reads logs one error line.
            Assert.Equal(2, log.Lines.Count(l => l.StartsWith("Error: FAILED to read configuration")));
            Directory.Delete(dir, true);
        }
    }
}
