/*
 * Keeps a per-container catalog of services addressed by case-insensitive name and wires it into
 * the Funq container. Services enter the catalog by reflection, where each public Apply method
 * carrying NamedServiceAttribute and returning Task<R> becomes a NamedServiceFactory, or
 * explicitly through the RegisterWithName extensions; every path ends in TryAdd, which lowercases
 * the name and keeps the first registration. Get returns a factory whose ResolveService wraps a
 * freshly produced typed service as IService<object, object>. UseNamedServicesCatalog registers
 * the catalog as one instance per container, plus a dispatcher and a delegate that forwards
 * invocation requests to it.
 */
using Evolution.Platform.Core.Extensions;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Services.Workflows;
using Evolution.Reflection;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evolution.Platform.Services
{

    /// <summary>
    /// An IService wrapper that allows us to define services as using strong types in the class and services in the 
    /// catalog as using object instead
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="R"></typeparam>
    public class ServiceWrapper<T, R> : IService<object, object>
    {
        IService<T, R> _service;

        public ServiceWrapper(IService<T, R> service)
        {
            _service = service;
        }

        public ServiceWrapper(Func<T, Task<R>> fn)
        {
            _service = MicroService<T,R>.From(fn);
        }

        /// <summary>
        /// The cast requires t to be a T: another type throws InvalidCastException, and null throws
        /// when T is a value type. The typed result comes back boxed as object.
        /// </summary>
        public async Task<object> Apply(object t)
        {
            var b = await _service.Apply((T)t);
            return b;
        }

        #region IDisposable
        /// <summary>
        /// Empty body: disposing the wrapper does not dispose the wrapped service.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion //IDisposable
    }

    public class NamedServiceFactory<T, R> : INamedServiceFactory
    {
        /// <summary>
        /// Invoked once per ResolveService call, so this factory alone decides whether each request
        /// gets a new service instance.
        /// </summary>
        Func<IService<T, R>> _service_factory;

        public string ServiceName
        {
            get;
            protected set;
        }

        public System.Type InputType { get; protected set; }

        public System.Type OutputType { get; protected set; }

        public NamedServiceFactory(string name, Func<IService<T, R>> service_factory)
        {
            _service_factory = service_factory;
            ServiceName = name;
            InputType = typeof(T);
            OutputType = typeof(R);
        }

        // Uses a factory pattern to create a wrapped service instance per request instantiation
        public IService<object, object> ResolveService()
        {
            // Example: two requests for the same name call _service_factory twice and get two
            // wrappers; whether the inner services differ depends on that factory.
            return new ServiceWrapper<T, R>(_service_factory.Invoke());
        }
    }

    public class NamedServicesCatalog : INamedServicesCatalog
    {
        ILogger _logger;

        /// <summary>
        /// Keys are always lowercased names. Writes happen in TryAdd under _lock, but Get, GetAll
        /// and the early duplicate check in Register(Type) read without taking it.
        /// </summary>
        Dictionary<string, INamedServiceFactory> _catalog;

        /// <summary>
        /// Lock object for catalog updates
        /// </summary>
        object _lock = new object();

        private Evolution.Platform.Core.IoC.Funq.Container _container;

        string _name;

        public NamedServicesCatalog(string name, Evolution.Platform.Core.IoC.Funq.Container container, ILogger logger)
        {
            _name = name;
            _logger = logger;
            _catalog = new Dictionary<string, INamedServiceFactory>();
            _container = container;
        }

        /// <summary>
        /// Filters the given types to those implementing IService&lt;,&gt; through
        /// ImplementsGenericInterface and passes each to Register(Type); types that do not qualify
        /// are dropped without a log line.
        /// </summary>
        public void RegisterServices(params System.Type[] types_to_register)
        {
            _logger.WithGuard("NamedServicesCatalog::Initialize", g =>
            {
                g.Info("Initialize() NamedServicesCatalog");
                // Using Autodiscover methods
                var svcs = types_to_register.ImplementsGenericInterface(typeof(IService<,>));
                foreach (var svc in svcs)
                {
                    g.Trace("Register(type = {0})", svc.FullName);
                    Register(svc);
                }
            }, true);
        }

        /// <summary>
        /// Returns false for an empty name or a duplicate, so the first factory under a name wins;
        /// e.g. registering "Echo" then "echo" keeps the first, since both become "echo".
        /// </summary>
        private bool TryAdd(INamedServiceFactory named_service_factory)
        {
            if (string.IsNullOrEmpty(named_service_factory.ServiceName))
                return false;

            var name = named_service_factory.ServiceName.ToLower();

            lock (_lock)
            {
                if (_catalog.ContainsKey(name))
                    return false;

                _logger.Trace("NamedServicesCatalog adding {0} * {1}->{2} from factory", name, named_service_factory.InputType.FullName, named_service_factory.OutputType.FullName);
                _catalog[name] = named_service_factory;

                return true;
            }
        }

        public INamedServicesCatalog Register(INamedServiceFactory named_service_factory)
        {
            // The TryAdd result is discarded, so a rejected name or duplicate is silent to the
            // caller.
            TryAdd(named_service_factory);
            return this;
        }

        public INamedServicesCatalog Register<T>() where T : IService, IAmAutodiscoverable
        {
            return Register(typeof(T));
        }

        /// <summary>
        /// Only public methods named Apply and carrying NamedServiceAttribute are considered; of
        /// those, only ones returning Task&lt;R&gt; are added, and the rest are skipped without
        /// logging. The first parameter supplies T and the Task argument supplies R.
        /// </summary>
        public INamedServicesCatalog Register(System.Type svc_type)
        {
            _logger.Debug("NamedServicesCatalog[{0}] considering to register {1}", _name, svc_type.Name);
            var alist = svc_type.GetMethods()
                .Where(m => m.Name == "Apply")
                .Where(m => m.CustomAttributes.Any(attr => attr.AttributeType == typeof(NamedServiceAttribute)));

            foreach (var method in alist)
            {
                try {
                    var namedServiceAttribute = method.GetCustomAttributes(false).OfType<NamedServiceAttribute>().FirstOrDefault();
                    if (namedServiceAttribute == null)
                    {
                        _logger.Trace("NamedServicesCatalog[{0}] skipping {1} in {2}", _name, svc_type.FullName, svc_type.AssemblyQualifiedName);
                        continue;
                    }
                    var name = namedServiceAttribute.ServiceName.ToLower();
                    if (string.IsNullOrEmpty(name))
                    {
                        _logger.Trace("NamedServicesCatalog[{0}] skipping non-named {1} in {2} ", _name, svc_type.FullName, svc_type.AssemblyQualifiedName);
                        continue;
                    }
                    // Early skip taken without the lock; TryAdd repeats the check under the lock.
                    if (_catalog.ContainsKey(name))
                    {
                        _logger.Trace("NamedServicesCatalog[{0}] skipping registration for already-registered service named {1} in {2} ", _name, name, svc_type.AssemblyQualifiedName);
                        continue;
                    }
                    // First() throws for an Apply with no parameters; the catch below logs and
                    // rethrows, abandoning the remaining methods of this type.
                    var par_type = method.GetParameters().First().ParameterType;
                    var ret_type = method.ReturnParameter.ParameterType;
                    if (ret_type.IsGenericType && ret_type.GetGenericTypeDefinition() == typeof(Task<>))
                    {
                        // CreateNamedServiceProxy is called by its name string with par_type and
                        // ret_type as generic arguments, so renaming it or changing its parameters
                        // breaks registration only at run time.
                        ret_type = ret_type.GetGenericArguments()[0];
                        //return the created service proxy
                        var svc_proxy = (INamedServiceFactory)(this.InvokeGenericMethod_wManyGenericParams("CreateNamedServiceProxy", new System.Type[] { par_type, ret_type }, new object[] { name, svc_type }));
                        _logger.Trace("NamedServicesCatalog[{0}] adding {1}: {2} {3}->{4} from {5}", _name, name, svc_type.FullName, par_type.FullName, ret_type.FullName, svc_type.AssemblyQualifiedName);
                        this.TryAdd(svc_proxy);
                    }
                } catch (Exception ex)
                {
                    _logger.Error("NamedServicesCatalog[{0}] error: {1}", _name, ex.Message);
                    _logger.Trace("  {0}", ex.ToString());
                    // Rethrowing also aborts RegisterServices for the remaining types, while
                    // registrations made before the failure stay in the catalog.
                    throw;
                }
            }
            return this;
        }

        /// <summary>
        /// Ensures svc is resolvable: if the container cannot resolve it yet, it is auto-wired with
        /// ReuseScope.None. The instance resolved for this check is used only for the null test.
        /// </summary>
        public INamedServiceFactory CreateNamedServiceProxy<T, R>(string name, System.Type svc)
        {
            // Create service distribution proxy
            var v0 = (ZALTEVAN.Core.IService<T, R>)_container.TryResolve(svc);
            if (v0 == null)
            {
                _container.RegisterAutoWiredType(svc, ReuseScope.None);
            }
            // Resolution happens inside the lambda, so each ResolveService goes back to the
            // container; with the ReuseScope.None registration made above, that yields a new
            // instance each time.
            var proxy = new NamedServiceFactory<T, R>(name, () => (ZALTEVAN.Core.IService<T, R>)_container.TryResolve(svc));
            return proxy;
        }

        #region IDisposable Support
        /// <summary>
        /// Empty: the catalog does not dispose the container or any registered factories.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
        #region INamedServicesCatalog

        /// <summary>
        /// Names are matched after ToLower, so "Foo" finds "foo". The returned task is always
        /// already completed; empty or unknown names throw synchronously instead of faulting the
        /// task.
        /// </summary>
        public Task<INamedServiceFactory> Get(string serviceName)
        {
            if (string.IsNullOrEmpty(serviceName))
                throw new ArgumentNullException("ServiceName is null");

            if (!_catalog.ContainsKey(serviceName.ToLower()))
                throw new KeyNotFoundException(String.Format("NamedServiceCatalog[{0}] does not contain service {1}", _name, serviceName));

            var fac = _catalog[serviceName.ToLower()];
            return Task.FromResult(fac);
        }

        /// <summary>
        /// Lazy iterator over the dictionary: registering while enumerating makes Dictionary throw
        /// InvalidOperationException. .Result does not block because Get returns a completed task.
        /// </summary>
        public IEnumerable<KeyValuePair<string, INamedServiceFactory>> GetAll()
        {
            foreach (var s in _catalog)
            {
                var fac = Get(s.Key).Result;
                yield return new KeyValuePair<string, INamedServiceFactory>(s.Key, fac);
            }

        }
        #endregion // Named Services Catalog
    }

    // Factory methods explicitly to create these.
    public static class NamedServicesCatalogExtensions
    {

        /// <summary>
        /// factory_fn runs on every resolution, so each request gets a fresh delegate wrapped by
        /// MicroService.From.
        /// </summary>
        public static void RegisterWithName<T, R>(this INamedServicesCatalog catalog, string name, Func<Func<T, Task<R>>> factory_fn)
        {
            var fac = new NamedServiceFactory<T, R>(name, () =>
            {
                var adapter_fn = factory_fn();
                return MicroService<T, R>.From(adapter_fn);
            });
            catalog.Register(fac);
        }

        /// <summary>
        /// Like the overload above, but factory_fn already yields IService&lt;T, R&gt;; empty or
        /// duplicate names are ignored silently through Register.
        /// </summary>
        public static void RegisterWithName<T, R>(this INamedServicesCatalog catalog, string name, Func<IService<T, R>> factory_fn)
        {
            var fac = new NamedServiceFactory<T, R>(name, () =>
            {
                return factory_fn();
            });
            catalog.Register(fac);
        }

    }

    public static class NamedServicesExtensions
    {
        /// <summary>
        /// Call once per container before resolving INamedServicesCatalog; the container is
        /// returned for chaining.
        /// </summary>
        public static Evolution.Platform.Core.IoC.Funq.Container UseNamedServicesCatalog(this Evolution.Platform.Core.IoC.Funq.Container container, string catalog_name)
        {
            container.Register<WorkflowStepRunRequest>(c => new WorkflowStepRunRequest());
            container.Register<INamedServicesCatalog>(c =>
            {
                // The catalog receives the container itself, which CreateNamedServiceProxy uses to
                // auto-wire reflected service types.
                var catalog = new NamedServicesCatalog(catalog_name, c, c.Resolve<ZALTEVAN.Core.Logging.ILogger>());
                return catalog;
            }).ReusedWithin(Evolution.Platform.Core.IoC.Funq.ReuseScope.Container);    // allows us to add more services later..

            // The dispatcher is built from the container's single catalog instance and its logger.
            container.Register<INamedServiceDispatcher>(c => new NamedServiceDispatcherService(c.Resolve<INamedServicesCatalog>(), c.Resolve<ZALTEVAN.Core.Logging.ILogger>()));
            // The delegate captures the dispatcher resolved when the delegate is built and
            // forwards each request to InvokeActionCommand.
            container.Register<Func<InvokeNamedServiceRequest, Task<InvokeNamedServiceResult>>>(c =>
            {
                var srv = c.Resolve<INamedServiceDispatcher>();
                Func<InvokeNamedServiceRequest, Task<InvokeNamedServiceResult>> fn = (i) =>
                {
                    return srv.InvokeActionCommand(i);
                };
                return fn;
            });

            return container;
        }

    }


}
