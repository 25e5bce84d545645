/*
 * Covers the reflection and validation helpers. These include validation that collects one
 * exception per failed rule, the Ensure check, and a converter that maps between shapes through
 * JSON. Also covered are type discovery, a prototype catalog, and the assembly loader that builds
 * a hosted service from a type name. The nested types give discovery and conversion known shapes.
 * Square is the only concrete Shape. IntHolder closes the generic Holder, so it implements
 * IEquatable over a closed type while Holder<> itself stays open.
 */
using Evolution.Tests.Platform.Hosting;
using System;
using System.IO;
using System.Linq;
using Evolution.Platform;
using Evolution.Platform.Converter;
using Evolution.Platform.Core;
using Evolution.Platform.Core.Parameters;
using Evolution.Platform.Core.Runtime;
using Evolution.Platform.References;
using Evolution.Platform.Registry;
using Evolution.Platform.Validation;
using Evolution.Reflection;
using Newtonsoft.Json;
using Xunit;
using ZALTEVAN.Core.ServiceDiscovery;

namespace Evolution.Tests.Platform.InProcess
{
    public class ValidationAndTypesTests
    {
        /// <summary>
        /// Order and OrderView declare the same members in a different order, so a successful
        /// conversion shows members are matched by name.
        /// </summary>
        public class Order { public int Qty { get; set; } public string Name { get; set; } }
        public class OrderView { public string Name { get; set; } public int Qty { get; set; } }
        public abstract class Shape { public int Sides { get; set; } }
        public class Square : Shape { public Square() { Sides = 4; } }
        public class Holder<T> : IEquatable<Holder<T>> { public bool Equals(Holder<T> other) { return false; } }
        public class IntHolder : Holder<int> { }

        [Fact]
        public void Validation_collects_each_failed_rule_and_stays_null_when_all_pass()
        {
            // Qty 0 fails Qty > 0 and the empty name fails Length > 0, while Name != null passes.
            // That gives two failures from the expression rule.
            var order = new Order { Qty = 0, Name = "" };

            // Each failing rule adds an exception and the chain continues. The string "u-7" is not
            // a long reference, the null reference is missing, and CampaignReference("42") passes,
            // since only four exceptions result.
            var failed = Validate.Begin()
                .IsExpressionTrue(order, o => o.Qty > 0, o => o.Name != null, o => o.Name.Length > 0)
                .EntityReferenceIsValid(new UserReference("u-7"), "user")
                .EntityReferenceIsValid((IEntityReference<long>)null, "customer")
                .EntityReferenceIsValid(new CampaignReference("42"), "campaign");

            // The exceptions come in rule order: two range errors from the expressions, then a
            // null error for the user and one for the customer.
            Assert.Equal(
                new[] { typeof(ArgumentOutOfRangeException), typeof(ArgumentOutOfRangeException), typeof(ArgumentNullException), typeof(ArgumentNullException) },
                failed.Exceptions.Select(e => e.GetType()));
            Assert.Contains("u-7:user is not a valid reference(long)", failed.Exceptions.ElementAt(2).Message);
            Assert.Equal("customer", ((ArgumentNullException)failed.Exceptions.ElementAt(3)).ParamName);

            var good = new Order { Qty = 2, Name = "pen" };
            // When every rule passes, the chain yields null rather than an empty result.
            Assert.Null(Validate.Begin().Satisfies(good, o => o.Qty > 0, o => o.Name == "pen").EntityReferenceIsValid(new UserReference(7), "user"));
        }

        [Theory]
        [InlineData(2, "pen", true)]
        [InlineData(0, "pen", false)]
        [InlineData(2, "", false)]
        public void Ensure_is_true_only_when_every_check_holds(int qty, string name, bool expected)
        {
            var order = new Order { Qty = qty, Name = name };
            // Ensure is true only if every check holds. The empty name fails Length > 0, and Qty 0
            // fails Qty > 0.
            Assert.Equal(expected, order.Ensure(o => o.Qty > 0, o => o.Name.Length > 0));
        }

        [Fact]
        public void Converter_carries_members_by_name_and_rejects_incompatible_shapes()
        {
            var view = new Order { Qty = 3, Name = "pen" }.ConvertTo<OrderView>();
            Assert.Equal(("pen", 3), (view.Name, view.Qty));
            // The non-generic overload takes the target Type and returns an object, which is cast
            // back to Order here.
            var again = (Order)TypeConverter.ConvertTo(view, typeof(Order));
            Assert.Equal(("pen", 3), (again.Name, again.Qty));

            // An object cannot map onto an array shape, and the failure surfaces as a
            // JsonException.
            Assert.ThrowsAny<JsonException>(() => TypeConverter.ConvertTo<int[]>(view));
        }

        [Fact]
        public void Discover_finds_concrete_types_by_base_and_generic_interface()
        {
            // ConcreteTypes leaves out the abstract Shape and the open generic Holder<>, while
            // AllClasses still includes Shape.
            var concrete = Discover.ConcreteTypes().ToList();
            Assert.Contains(typeof(Square), concrete);
            Assert.DoesNotContain(typeof(Shape), concrete);
            Assert.DoesNotContain(typeof(Holder<>), concrete);
            Assert.Contains(typeof(Shape), Discover.AllClasses());

            Assert.Equal(new[] { typeof(Square) }, concrete.DerivedFrom(typeof(Shape)));
            // The search is restricted to this class's nested types. IntHolder is the only
            // concrete one implementing IEquatable<>, through its base Holder<int>.
            Assert.Equal(new[] { typeof(IntHolder) }, concrete.Where(t => t.DeclaringType == typeof(ValidationAndTypesTests)).ImplementsGenericInterface(typeof(IEquatable<>)));
            Assert.True(typeof(IntHolder).IsImplementsGenericInterface(typeof(IEquatable<>)));
            // SelectGenericInterfaces returns the closed interface, IEquatable<Holder<int>>, not
            // the open definition.
            Assert.Equal(new[] { typeof(IEquatable<Holder<int>>) }, typeof(IntHolder).SelectGenericInterfaces(typeof(IEquatable<>)));
        }

        [Fact]
        public void Prototype_catalog_gives_a_fresh_instance_per_get()
        {
            var catalog = new TypeProtoypeCatalog(new RecordingLogger());
            catalog.Register(new[] { typeof(Square) });

            // The upper-cased full name still finds Square, so the lookup by name ignores case.
            var a = catalog.Get(typeof(Square).FullName.ToUpperInvariant());
            var b = catalog.Get<Square>();
            Assert.IsType<Square>(a);
            // Each Get creates a new instance, so two gets never return the same object.
            Assert.NotSame(a, b);
            Assert.Null(catalog.Get("No.Such.Type"));
            // OrderView was never registered, yet Get with a Type still creates one. Only the
            // unknown name lookup gives null.
            Assert.IsType<OrderView>(catalog.Get(typeof(OrderView)));
        }

        [Fact]
        public void Assembly_loader_creates_the_named_service_with_the_host_context_or_logs_why_not()
        {
            var log = new RecordingLogger();
            var registry = Path.Combine(Path.GetTempPath(), "evo-inproc-" + Guid.NewGuid().ToString("N") + ".json");
            // The container logs to the recording logger and points the cluster provider at a temp
            // registry file, which is deleted at the end.
            var container = Configure.Begin()
                .Logging(l => l.Use(log))
                .Options(o => o.GetConfigurer<IClusterProvider>().UseConfigurationFile(registry))
                .Build();
            // A ProcessContext is registered so that the created service can get one from the host
            // context's container.
            container.Register(new ProcessContext(log));
            var ctx = new ServiceHostContext(container, new DictionaryParameters(null), null, null, null);
            // The all-lowercase type name still finds ProcessRunnerService, so this lookup ignores
            // case too.
            const string name = "evolution.platform.core.runtime.processrunnerservice";

            // Passing the host context selects a constructor that takes it.
            var made = AssemblyLoader.TryLoadAndCreateInstance<IHostedServiceMain>("Evolution.Platform", name, log, ctx);
            Assert.IsType<ProcessRunnerService>(made);
            Assert.Single(AssemblyLoader.GetTypes<IHostedServiceMain>("Evolution.Platform", name, log));

            // no parameterless constructor, a class of another kind, an unknown assembly: null and an error line
            Assert.Null(AssemblyLoader.TryLoadAndCreateInstance<IHostedServiceMain>("Evolution.Platform", name, log));
            Assert.Null(AssemblyLoader.TryLoadAndCreateInstance<IDependencyBuilder>("Evolution.Platform", name, log, ctx));
            Assert.Null(AssemblyLoader.TryLoadAndCreateInstance<IHostedServiceMain>("No.Such.Assembly", name, log, ctx));
            // Each of the three failed attempts writes exactly one error line.
            Assert.Equal(3, log.Lines.Count(l => l.StartsWith("Error: TryLoadAndCreateInstance")));
            // The non-Try form throws InvalidOperationException where TryLoadAndCreateInstance
            // would return null.
            Assert.Throws<InvalidOperationException>(() => AssemblyLoader.LoadAndCreateInstance<IDependencyBuilder>("Evolution.Platform", name, log));
            File.Delete(registry);
        }
    }
}
