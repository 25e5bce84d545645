using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Evolution.Platform.Core.IoC.Funq
{
    /// <summary>
    /// The platform's dependency container: factories registered by service type, optional name and
    /// optional argument type. A later registration for the same key replaces the earlier one.
    /// A child container sees its parent's registrations; what it registers stays in the child.
    /// Instances the container builds and keeps (Hierarchy/Container reuse) are disposed with it;
    /// registered instances belong to the caller.
    /// </summary>
    public class Container : IDisposable
    {
        private readonly Container _parent;
        private readonly Dictionary<ServiceKey, ServiceEntry> _services = new Dictionary<ServiceKey, ServiceEntry>();
        private readonly List<IDisposable> _owned = new List<IDisposable>();
        private readonly List<Container> _children = new List<Container>();
        private readonly object _sync = new object();
        private bool _disposed;

        public Container()
        {
        }

        private Container(Container parent)
        {
            _parent = parent;
        }

        /// <summary>
        /// Creates a container that falls back to this one for what it does not hold itself.
        /// Disposed together with this container.
        /// </summary>
        public Container CreateChildContainer()
        {
            var child = new Container(this);
            lock (_sync) _children.Add(child);
            return child;
        }

        #region Register

        public IRegistration<TService> Register<TService>(Func<Container, TService> factory)
        {
            return Register<TService>(null, factory);
        }

        public IRegistration<TService> Register<TService>(string name, Func<Container, TService> factory)
        {
            if (factory == null) throw new ArgumentNullException("factory");
            var entry = new ServiceEntry<TService>(this, (c, a) => factory(c));
            Add(new ServiceKey(typeof(TService), name, null), entry);
            return entry;
        }

        public IRegistration<TService> Register<TService, TArg>(Func<Container, TArg, TService> factory)
        {
            if (factory == null) throw new ArgumentNullException("factory");
            var entry = new ServiceEntry<TService>(this, (c, a) => factory(c, (TArg)a));
            Add(new ServiceKey(typeof(TService), null, typeof(TArg)), entry);
            return entry;
        }

        /// <summary>
        /// Registers an existing instance; it is returned as it is and not disposed by the container.
        /// </summary>
        public void Register<TService>(TService instance)
        {
            Add(new ServiceKey(typeof(TService), null, null), new ServiceEntry<TService>(this, instance));
        }

        /// <summary>
        /// Registers a concrete type built through its public constructor with the most parameters,
        /// each parameter resolved from the container (null where nothing is registered).
        /// </summary>
        public void RegisterAutoWiredType(Type serviceType, ReuseScope scope = ReuseScope.None)
        {
            if (serviceType == null) throw new ArgumentNullException("serviceType");
            if (serviceType.IsAbstract || serviceType.IsInterface)
                throw new ArgumentException(string.Format("{0} is not a concrete type", serviceType.FullName));

            var ctor = serviceType.GetConstructors()
                .OrderByDescending(x => x.GetParameters().Length)
                .FirstOrDefault();
            if (ctor == null)
                throw new ArgumentException(string.Format("{0} has no public constructor", serviceType.FullName));

            var entry = new ServiceEntry(this, (c, a) => c.CreateAutoWired(ctor)) { Reuse = scope };
            Add(new ServiceKey(serviceType, null, null), entry);
        }

        private object CreateAutoWired(ConstructorInfo ctor)
        {
            var args = ctor.GetParameters().Select(p => TryResolve(p.ParameterType)).ToArray();
            return ctor.Invoke(args);
        }

        /// <summary>
        /// Sets each public writable property of the object that is still null to what the container
        /// resolves for its type.
        /// </summary>
        public void AutoWire(object instance)
        {
            if (instance == null) throw new ArgumentNullException("instance");
            foreach (var p in instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanWrite || p.GetIndexParameters().Length > 0 || p.SetMethod == null || !p.SetMethod.IsPublic)
                    continue;
                if (p.PropertyType.IsValueType || p.PropertyType == typeof(string))
                    continue;
                if (p.GetValue(instance) != null)
                    continue;
                var value = TryResolve(p.PropertyType);
                if (value != null)
                    p.SetValue(instance, value);
            }
        }

        private void Add(ServiceKey key, ServiceEntry entry)
        {
            ThrowIfDisposed();
            lock (_sync) _services[key] = entry;
        }

        #endregion

        #region Resolve

        public TService Resolve<TService>()
        {
            return (TService)ResolveImpl(new ServiceKey(typeof(TService), null, null), null, true);
        }

        public TService Resolve<TService, TArg>(TArg arg)
        {
            return (TService)ResolveImpl(new ServiceKey(typeof(TService), null, typeof(TArg)), arg, true);
        }

        public TService ResolveNamed<TService>(string name)
        {
            return (TService)ResolveImpl(new ServiceKey(typeof(TService), name, null), null, true);
        }

        /// <summary>
        /// Default (null) when nothing is registered for the type.
        /// </summary>
        public TService TryResolve<TService>()
        {
            var r = ResolveImpl(new ServiceKey(typeof(TService), null, null), null, false);
            return r == null ? default(TService) : (TService)r;
        }

        public TService TryResolveNamed<TService>(string name)
        {
            var r = ResolveImpl(new ServiceKey(typeof(TService), name, null), null, false);
            return r == null ? default(TService) : (TService)r;
        }

        /// <summary>
        /// Finds what was registered for the type without argument (also through the generic
        /// Register methods); null when nothing is registered.
        /// </summary>
        public object TryResolve(Type serviceType)
        {
            if (serviceType == null) throw new ArgumentNullException("serviceType");
            return ResolveImpl(new ServiceKey(serviceType, null, null), null, false);
        }

        public object TryResolveNamed(string name, Type serviceType)
        {
            if (serviceType == null) throw new ArgumentNullException("serviceType");
            return ResolveImpl(new ServiceKey(serviceType, name, null), null, false);
        }

        private object ResolveImpl(ServiceKey key, object arg, bool throwIfMissing)
        {
            ThrowIfDisposed();
            var entry = GetEntry(key);
            if (entry == null)
            {
                if (throwIfMissing)
                    throw new ResolutionException(key.ServiceType, key.Name);
                return null;
            }

            if (entry.HasInstance)
                return entry.Instance;

            if (entry.Reuse == ReuseScope.None)
            {
                // Not kept, so not disposed by the container: the caller owns it.
                return entry.Factory(this, arg);
            }

            lock (entry.Sync)
            {
                // Hierarchy instances are built by the container that holds the registration, so
                // they see that container's registrations; Container-scoped ones by this one.
                if (key.ArgType != null)
                {
                    object kept;
                    var arg_key = arg ?? ServiceEntry.NullArg;
                    if (!entry.InstancesByArg.TryGetValue(arg_key, out kept))
                    {
                        kept = entry.Factory(entry.Owner, arg);
                        entry.Owner.TrackDisposable(kept);
                        entry.InstancesByArg[arg_key] = kept;
                    }
                    return kept;
                }
                if (!entry.HasInstance)
                {
                    var instance = entry.Factory(entry.Owner, arg);
                    entry.Owner.TrackDisposable(instance);
                    entry.Instance = instance;
                    entry.HasInstance = true;
                }
                return entry.Instance;
            }
        }

        /// <summary>
        /// Own entry first, then the parents'. A Container-scoped entry found in a parent is copied
        /// into this container so this container keeps its own instance.
        /// </summary>
        private ServiceEntry GetEntry(ServiceKey key)
        {
            ServiceEntry entry;
            lock (_sync)
            {
                if (_services.TryGetValue(key, out entry))
                    return entry;
            }

            if (_parent == null)
                return null;

            entry = _parent.GetEntry(key);
            if (entry == null || entry.Reuse != ReuseScope.Container)
                return entry;

            lock (_sync)
            {
                ServiceEntry own;
                if (_services.TryGetValue(key, out own))
                    return own;
                own = entry.CloneFor(this);
                _services[key] = own;
                return own;
            }
        }

        private void TrackDisposable(object instance)
        {
            var d = instance as IDisposable;
            if (d != null)
                lock (_sync) _owned.Add(d);
        }

        #endregion

        private void ThrowIfDisposed()
        {
            if (_disposed) throw new ObjectDisposedException(GetType().Name);
        }

        /// <summary>
        /// Disposes the child containers, then the instances this container built and kept, last
        /// built first.
        /// </summary>
        public void Dispose()
        {
            List<Container> children;
            List<IDisposable> owned;
            lock (_sync)
            {
                if (_disposed) return;
                _disposed = true;
                children = _children.ToList();
                owned = _owned.ToList();
                _children.Clear();
                _owned.Clear();
                _services.Clear();
            }

            foreach (var child in children)
                child.Dispose();

            owned.Reverse();
            foreach (var d in owned)
                d.Dispose();

            if (_parent != null)
                lock (_parent._sync) _parent._children.Remove(this);
        }
    }
}
