using System;
using System.Collections.Generic;

namespace Evolution.Platform.Core.IoC.Funq
{
    /// <summary>
    /// Key of a registration: service type, name (null for the default one) and argument type
    /// (null for factories without argument).
    /// </summary>
    internal struct ServiceKey : IEquatable<ServiceKey>
    {
        public readonly Type ServiceType;
        public readonly string Name;
        public readonly Type ArgType;

        public ServiceKey(Type serviceType, string name, Type argType)
        {
            ServiceType = serviceType;
            Name = name;
            ArgType = argType;
        }

        public bool Equals(ServiceKey other)
        {
            return ServiceType == other.ServiceType && ArgType == other.ArgType && string.Equals(Name, other.Name);
        }

        public override bool Equals(object obj)
        {
            return obj is ServiceKey && Equals((ServiceKey)obj);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(ServiceType, Name, ArgType);
        }
    }

    /// <summary>
    /// One registration: the factory, its reuse scope and the kept instance (Hierarchy and
    /// Container reuse, or a registered instance; per argument value for one-argument factories). A child container that resolves a
    /// Container-scoped entry of its parent keeps its own copy of the entry, so its own instance.
    /// </summary>
    internal class ServiceEntry
    {
        internal readonly Func<Container, object, object> Factory;
        internal readonly Container Owner;
        internal ReuseScope Reuse = ReuseScope.Hierarchy;
        internal bool HasInstance;
        internal object Instance;
        /// <summary>
        /// Kept instances of a one-argument factory, one per argument value: the instance depends
        /// on its argument (e.g. a server set per service name).
        /// </summary>
        internal readonly Dictionary<object, object> InstancesByArg = new Dictionary<object, object>();
        internal static readonly object NullArg = new object();
        internal readonly object Sync = new object();

        internal ServiceEntry(Container owner, Func<Container, object, object> factory)
        {
            Owner = owner;
            Factory = factory;
        }

        internal ServiceEntry(Container owner, object instance)
        {
            Owner = owner;
            Instance = instance;
            HasInstance = true;
        }

        internal virtual ServiceEntry CloneFor(Container child)
        {
            return new ServiceEntry(child, Factory) { Reuse = Reuse };
        }
    }

    internal class ServiceEntry<TService> : ServiceEntry, IRegistration<TService>
    {
        internal ServiceEntry(Container owner, Func<Container, object, object> factory) : base(owner, factory)
        {
        }

        internal ServiceEntry(Container owner, TService instance) : base(owner, instance)
        {
        }

        public IRegistration<TService> ReusedWithin(ReuseScope scope)
        {
            Reuse = scope;
            return this;
        }

        IRegistration IRegistration.ReusedWithin(ReuseScope scope)
        {
            return ReusedWithin(scope);
        }

        internal override ServiceEntry CloneFor(Container child)
        {
            return new ServiceEntry<TService>(child, Factory) { Reuse = Reuse };
        }
    }
}
