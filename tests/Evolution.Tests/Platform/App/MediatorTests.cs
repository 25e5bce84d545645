/*
 * Tests the mediator's dispatch. It covers commands sent with and without a context, the failure
 * for an unhandled command, async answers from query handlers and registered services,
 * notifications delivered to every handler, and registration of handlers resolved from a Funq
 * container. The message and handler types declared first record what they receive in public
 * lists, so tests can check which handler ran and with which context.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Mediator;
using JalveTix.Command;
using JalveTix.Query;
using Xunit;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Message;

namespace Evolution.Tests.Platform.App
{
    public class Ping : ICommand { public string Text; }
    public class Add : ICommand<int> { public int A, B; }
    public class Twice : IQuery<int> { public int N; }
    public class Happened : IMessage { public string What; }

    public class PingHandler : ICommandHandler<Ping>
    {
        public readonly List<string> Seen = new List<string>();
        public void Handle(Ping command) { Seen.Add(command.Text); }
    }

    /// <summary>
    /// Generic over the context type so the test can check that Send passes the exact context
    /// instance it was given.
    /// </summary>
    public class PingContextHandler<TContext> : ICommandHandler<TContext, Ping>
    {
        public readonly List<Tuple<TContext, string>> Seen = new List<Tuple<TContext, string>>();
        public void Handle(TContext context, Ping command) { Seen.Add(Tuple.Create(context, command.Text)); }
    }

    public class TwiceHandler : IQueryHandler<Twice, int>
    {
        public int Handle(Twice query) { return query.N * 2; }
    }

    public class HappenedHandler : IMessageHandler<Happened>
    {
        public readonly List<string> Seen = new List<string>();
        public void Handle(Happened message) { Seen.Add(message.What); }
    }

    /// <summary>
    /// Receives the mediator context as well; a notification sent without a context delivers null
    /// here.
    /// </summary>
    public class HappenedContextHandler : IMessageHandler<IMediatorContext, Happened>
    {
        public readonly List<IMediatorContext> Seen = new List<IMediatorContext>();
        public void Handle(IMediatorContext context, Happened message) { Seen.Add(context); }
    }

    public class OwnContext : MediatorContext
    {
        /// <summary>
        /// Built without a mediator, unlike the MediatorContext instances elsewhere, which are
        /// given theirs.
        /// </summary>
        public OwnContext() : base(null) { }
    }

    public class MediatorTests
    {
        [Fact]
        public void Send_reaches_the_handler_with_and_without_context()
        {
            // The mediator is typed on OwnContext, so context-aware handlers registered on it take
            // that type.
            var mediator = new Mediator<OwnContext>();
            var plain = new PingHandler();
            var with_ctx = new PingContextHandler<OwnContext>();
            mediator.Register<Ping>(plain);
            // Both handlers are registered for Ping. The assertions show the plain one receives
            // only sends without a context, and the contextual one only sends with a context.
            mediator.Register<Ping>(with_ctx);
            var ctx = new OwnContext();

            // Ping is sent once typed as ICommand and once as Ping; both forms reach the handler.
            mediator.Send((ICommand)new Ping { Text = "a" });
            mediator.Send(new Ping { Text = "b" });
            mediator.Send(ctx, (ICommand)new Ping { Text = "c" });
            mediator.Send<Ping>(ctx, new Ping { Text = "d" });

            Assert.Equal(new[] { "a", "b" }, plain.Seen);
            Assert.Equal(new[] { "c", "d" }, with_ctx.Seen.ConvertAll(s => s.Item2));
            // Every contextual call received the same ctx instance that was passed to Send.
            Assert.All(with_ctx.Seen, s => Assert.Same(ctx, s.Item1));
        }

        [Fact]
        public void Send_of_an_unhandled_command_throws_naming_it()
        {
            // No handler is registered, so every Send below must fail.
            var mediator = new Mediator();
            var ex = Assert.Throws<InvalidOperationException>(() => mediator.Send((ICommand)new Ping { Text = "x" }));
            // The message names the command's full type name. The overload that takes a context
            // fails the same way.
            Assert.Contains(typeof(Ping).FullName, ex.Message);
            Assert.Throws<InvalidOperationException>(() => mediator.Send(new MediatorContext(mediator), (ICommand)new Ping()));
        }

        [Fact]
        public async Task SendAsync_answers_queries_commands_and_services()
        {
            var mediator = new Mediator();
            mediator.RegisterQueryHandler<Twice, int>(new TwiceHandler());
            mediator.RegisterService<Add, int>(ServiceFactory<Add, int>.FromFunction(c => Task.FromResult(c.A + c.B)));

            // With one type argument, SendAsync finds the target from the message itself: the
            // query handler for Twice (7 * 2 = 14) and the service for Add (2 + 3 = 5). The
            // two-argument form names the message type explicitly.
            Assert.Equal(14, await mediator.SendAsync<int>(new Twice { N = 7 }));
            Assert.Equal(5, await mediator.SendAsync<int>(new Add { A = 2, B = 3 }));
            Assert.Equal(9, await mediator.SendAsync<Add, int>(new Add { A = 4, B = 5 }));
            // A message and result pair with nothing registered fails with
            // NotImplementedException.
            await Assert.ThrowsAsync<NotImplementedException>(() => mediator.SendAsync<string, int>("unregistered"));
        }

        [Fact]
        public void NotifyAll_reaches_every_registered_handler()
        {
            var mediator = new Mediator();
            var first = new HappenedHandler();
            var second = new HappenedHandler();
            var with_ctx = new HappenedContextHandler();
            mediator.Register<Happened>(first);
            mediator.Register<Happened>(second);
            mediator.Register<Happened>(with_ctx);
            var ctx = new MediatorContext(mediator);

            // Sent without a context, both plain handlers get the message and the contextual
            // handler receives null as its context.
            mediator.NotifyAll(new Happened { What = "one" });
            mediator.NotifyAll(ctx, new Happened { What = "two" });
            // A notification that no handler listens for is ignored and does not throw.
            mediator.NotifyAll(new Ping()); // nobody listens: ignored

            Assert.Equal(new[] { "one", "two" }, first.Seen);
            Assert.Equal(new[] { "one", "two" }, second.Seen);
            // The contextual handler records null for the first notification and ctx for the
            // second, in send order.
            Assert.Equal(new IMediatorContext[] { null, ctx }, with_ctx.Seen);
        }

        [Fact]
        public async Task Extensions_register_handlers_found_in_a_container_and_expose_the_mediator_as_a_service()
        {
            var container = new Container();
            var ping = new PingHandler();
            var happened = new HappenedHandler();
            // The Ping handler is registered under its interface and the Happened handler under
            // its concrete type; each registration call below is given that same key.
            container.Register<ICommandHandler<Ping>>(ping);
            container.Register<HappenedHandler>(happened);
            container.Register<IQueryHandler<Twice, int>>(new TwiceHandler());
            container.Register<IService<Add, int>>(ServiceFactory<Add, int>.FromFunction(c => Task.FromResult(c.A * c.B)));

            var mediator = new Mediator();
            // Command handlers are looked up per command type, while event handlers are looked up
            // per concrete handler type.
            mediator.RegisterAllCommandHandlersFor(new[] { typeof(Ping) }, container);
            mediator.RegisterAllEventHandlersOf(new[] { typeof(HappenedHandler) }, container);
            // Query handlers and services are looked up by their interface type.
            mediator.RegisterQueryHandlerTypeFrom(typeof(IQueryHandler<Twice, int>), container);
            mediator.RegisterServiceTypeFrom(typeof(IService<Add, int>), container);

            mediator.Send((ICommand)new Ping { Text = "p" });
            mediator.NotifyAll(new Happened { What = "h" });

            Assert.Equal(new[] { "p" }, ping.Seen);
            Assert.Equal(new[] { "h" }, happened.Seen);
            // ToService exposes the mediator as a service; Add reaches the container's multiplying
            // service, so 2 * 3 = 6.
            Assert.Equal(6, await mediator.ToService<Add, int>().Apply(new Add { A = 2, B = 3 }));
            Assert.Equal(8, await mediator.SendAsync<int>(new Twice { N = 4 }));
        }

        [Fact]
        public void RegisterTypeFrom_registers_a_handler_under_the_message_it_handles()
        {
            var container = new Container();
            var ping = new PingHandler();
            var happened = new HappenedHandler();
            container.Register<ICommandHandler<Ping>>(ping);
            container.Register<HappenedHandler>(happened);

            var mediator = new Mediator();
            // RegisterTypeFrom returns the mediator, so the generic and Type forms chain. The same
            // method registers a command handler and a message handler, each under the message it
            // handles.
            mediator.RegisterTypeFrom<ICommandHandler<Ping>>(container).RegisterTypeFrom(typeof(HappenedHandler), container);

            mediator.Send((ICommand)new Ping { Text = "p" });
            mediator.NotifyAll(new Happened { What = "h" });
            Assert.Equal(new[] { "p" }, ping.Seen);
            Assert.Equal(new[] { "h" }, happened.Seen);
        }
    }
}
