/*
 * Tests an orchestration processor. For an initial StartTally, it runs the components initiated by
 * that message type, feeds their emitted messages into a fresh state resolved from the container,
 * and returns the state's completion result. One component emits "a" and "b" at once; the other
 * emits "bad" and "c" after a 20 ms timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Evolution.Orchestrations;
using Evolution.Platform.Core.IoC.Funq;
using Xunit;
using ZALTEVAN.Core.Logging;

namespace Evolution.Tests.Platform.App
{
    public class StartTally : IOrchestrationInitialMessage { public string CorrelationId { get; set; } }

    public class TallyPart : IOrchestrationMessage
    {
        public string CorrelationId { get; set; }
        public string Part;
    }

    public class TallyLetters : IOrchestrationComponentInitiatedBy<StartTally>
    {
        public IObservable<IOrchestrationMessage> Initiate(StartTally message)
        {
            // Each emitted part carries the initiating message's correlation id.
            return new[] { "a", "b" }.Select(p => (IOrchestrationMessage)new TallyPart { CorrelationId = message.CorrelationId, Part = p })
                                     .ToObservable();
        }
    }

    public class TallyLate : IOrchestrationComponentInitiatedBy<StartTally>
    {
        public IObservable<IOrchestrationMessage> Initiate(StartTally message)
        {
            // The delay makes these parts arrive after the other component's. "c" appearing in the
            // result shows the processor waits for this later stream too.
            return Observable.Timer(TimeSpan.FromMilliseconds(20))
                             .SelectMany(_ => new IOrchestrationMessage[]
                             {
                                 new TallyPart { CorrelationId = message.CorrelationId, Part = "bad" },
                                 new TallyPart { CorrelationId = message.CorrelationId, Part = "c" },
                             });
        }
    }

    public class TallyState : IOrchestrationState<StartTally, string>
    {
        readonly List<string> _parts = new List<string>();
        string _start;

        public void Consume(StartTally message) { _start = message.CorrelationId; }

        public void Consume(IOrchestrationMessage message)
        {
            // The cast relies on every message reaching the state being a TallyPart.
            var part = ((TallyPart)message).Part;
            // A "bad" part throws. The expected result omits it, yet still includes "c", which is
            // emitted after it, so the processor carries on past a failing Consume.
            if (part == "bad") throw new InvalidOperationException("bad part");
            _parts.Add(part);
        }

        public Task<string> Completed()
        {
            // Parts are sorted, so arrival order across streams does not change the result, for
            // example "x:a,b,c".
            return Task.FromResult(_start + ":" + string.Join(",", _parts.OrderBy(p => p)));
        }
    }

    public class OrchestrationTests
    {
        [Fact]
        public async Task Apply_folds_every_component_stream_into_a_fresh_state()
        {
            var container = new Container();
            // ReuseScope.None makes each resolve create a new TallyState, so the run with id "y"
            // starts without the parts gathered for "x".
            container.Register<IOrchestrationState<StartTally, string>>(c => new TallyState()).ReusedWithin(ReuseScope.None);
            var catalog = new OrchestrationComponentCatalog(container, new DummyLoggerAdapter());
            var processor = new OrchestrationProcessor(container, catalog);

            Assert.Equal("x:a,b,c", await processor.Apply<StartTally, string>(new StartTally { CorrelationId = "x" }));
            // ToService wraps the processor as a service and gives the same kind of result for a
            // new correlation id.
            Assert.Equal("y:a,b,c", await processor.ToService<StartTally, string>().Apply(new StartTally { CorrelationId = "y" }));
        }
    }
}
