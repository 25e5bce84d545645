/*
 * Tests the dependency-injection container through its public calls. The first test covers
 * registration by type, by name and by one argument, with a later registration for the same key
 * replacing an earlier one. The second covers reuse scopes across a parent and a child container,
 * and which instances the parent's Dispose reaches. The third covers auto-wiring through
 * constructors and settable properties. Each test builds its own Container, so the tests share no
 * state.
 */
using System;
using Evolution.Platform.Core.IoC.Funq;
using Xunit;

namespace Evolution.Tests.Platform.Hosting
{
    public class FunqContainerTests
    {
        public interface IThing { }
        /// <summary>
        /// Thing keeps its tag and whether Dispose ran, so tests can tell instances apart and see
        /// which ones a container disposed.
        /// </summary>
        public class Thing : IThing, IDisposable
        {
            public string Tag;
            public bool Disposed;
            public Thing(string tag = null) { Tag = tag; }
            public void Dispose() { Disposed = true; }
        }
        /// <summary>
        /// Consumer has a parameterless and a one-argument constructor, and Used records which one
        /// ran, so the auto-wiring test can see which constructor was chosen.
        /// </summary>
        public class Consumer
        {
            public IThing Thing { get; set; }
            public string Used;
            public Consumer() { Used = "none"; }
            public Consumer(IThing thing) { Thing = thing; Used = "thing"; }
        }

        [Fact]
        public void Registrations_by_type_name_and_argument_later_one_replacing_earlier()
        {
            var c = new Container();
            c.Register<IThing>(x => new Thing("first"));
            c.Register<IThing>(x => new Thing("second"));
            c.Register<IThing>("named", x => new Thing("named"));
            // This registration is keyed by type plus argument type, and its factory receives the
            // argument passed to Resolve.
            c.Register<IThing, string>((x, arg) => new Thing(arg));

            Assert.Equal("second", ((Thing)c.Resolve<IThing>()).Tag);
            Assert.Equal("named", ((Thing)c.ResolveNamed<IThing>("named")).Tag);
            Assert.Equal("a", ((Thing)c.Resolve<IThing, string>("a")).Tag);
            Assert.Equal("b", ((Thing)c.Resolve<IThing, string>("b")).Tag);
            // Resolving twice with the same argument returns the same instance, so results per
            // argument are reused like other default registrations.
            Assert.Same(c.Resolve<IThing, string>("a"), c.Resolve<IThing, string>("a"));
            // The non-generic lookups find what the generic methods registered.
            Assert.Same(c.Resolve<IThing>(), c.TryResolve(typeof(IThing)));
            Assert.Same(c.ResolveNamed<IThing>("named"), c.TryResolveNamed("named", typeof(IThing)));

            // Consumer was never registered, so TryResolve returns null instead of throwing, while
            // ResolveNamed with an unknown name throws ResolutionException.
            Assert.Null(c.TryResolve<Consumer>());
            Assert.Null(c.TryResolveNamed<IThing>("other"));
            Assert.Throws<ResolutionException>(() => c.ResolveNamed<IThing>("other"));
        }

        [Fact]
        public void Reuse_scopes_and_child_containers()
        {
            var parent = new Container();
            // "hier" keeps the default scope, so the child resolves the parent's instance.
            parent.Register<Thing>("hier", x => new Thing());
            parent.Register<Thing>("cont", x => new Thing()).ReusedWithin(ReuseScope.Container);
            parent.Register<Thing>("none", x => new Thing()).ReusedWithin(ReuseScope.None);
            var child = parent.CreateChildContainer();
            child.Register<IThing>(x => new Thing("child only"));

            Assert.Same(parent.ResolveNamed<Thing>("hier"), child.ResolveNamed<Thing>("hier"));
            Assert.Same(child.ResolveNamed<Thing>("cont"), child.ResolveNamed<Thing>("cont"));
            // Container scope gives each container its own instance: parent and child differ,
            // while repeated resolves on the child match.
            Assert.NotSame(parent.ResolveNamed<Thing>("cont"), child.ResolveNamed<Thing>("cont"));
            Assert.NotSame(parent.ResolveNamed<Thing>("none"), parent.ResolveNamed<Thing>("none"));
            // A registration made on the child is not visible from the parent.
            Assert.Null(parent.TryResolve<IThing>());

            var kept = parent.ResolveNamed<Thing>("hier");
            var child_own = child.ResolveNamed<Thing>("cont");
            var external = new Thing();
            // An instance handed to Register is not disposed by the container, unlike instances
            // that registered factories build.
            parent.Register(external);
            // Disposing the parent also disposes the instance owned by the child's
            // container-scoped registration.
            parent.Dispose();
            Assert.True(kept.Disposed);
            Assert.True(child_own.Disposed);
            Assert.False(external.Disposed);
        }

        [Fact]
        public void Auto_wiring_uses_the_greediest_constructor_and_fills_properties()
        {
            var c = new Container();
            c.RegisterAutoWiredType(typeof(Consumer));
            // With no IThing registered, the one-argument constructor still runs and receives
            // null, as Used and Thing show.
            var without = (Consumer)c.TryResolve(typeof(Consumer));
            Assert.Equal("thing", without.Used);
            Assert.Null(without.Thing);

            c.Register<IThing>(x => new Thing("dep"));
            var with = (Consumer)c.TryResolve(typeof(Consumer));
            // Each resolve of the auto-wired type builds a new instance, and once IThing is
            // registered it is passed in.
            Assert.NotSame(without, with);
            Assert.Same(c.Resolve<IThing>(), with.Thing);

            var bare = new Consumer();
            // AutoWire fills the settable properties of an object created outside the container.
            c.AutoWire(bare);
            Assert.Same(c.Resolve<IThing>(), bare.Thing);
        }
    }
}
