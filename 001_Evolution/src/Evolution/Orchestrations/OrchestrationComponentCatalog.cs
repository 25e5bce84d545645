/*
 * Finds, builds and caches the components started by a given initial message type. On the first
 * request for a type, it scans concrete types derived from the matching component interface and
 * resolves each one from a child container, registering it for auto-wiring if needed. It stores
 * the resulting list, so later requests return the same component instances.
 */
using System;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Reflection;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using ZALTEVAN.Core.Logging;
using Minimod.PrettyPrint;
using Evolution.Hubs;

namespace Evolution.Orchestrations
{

    public class OrchestrationComponentCatalog : IOrchestrationComponentCatalog
    {
        Container _container;
        ConcurrentDictionary<Type, List<object>> _dictionary;
        ZALTEVAN.Core.Logging.ILogger _logger;

        public OrchestrationComponentCatalog(Container container, ZALTEVAN.Core.Logging.ILogger logger)
        {
            _logger = logger;

            _container = container.CreateChildContainer();
            _dictionary = new ConcurrentDictionary<Type, List<object>>();
        }

        public IEnumerable<IOrchestrationComponentInitiatedBy<T>> GetComponentsFor<T>() where T : IOrchestrationInitialMessage
        {
            // Under contention the factory may run more than once, as ConcurrentDictionary allows,
            // but only one list is stored. ToList runs the lazy resolver to the end before the
            // list is cached.
            return _dictionary
                .GetOrAdd(typeof(T),
                          (type) => { return CreateComponentsCatalogFor<T>().Cast<object>().ToList(); })
                .Cast<IOrchestrationComponentInitiatedBy<T>>();
        }

        IEnumerable<IOrchestrationComponentInitiatedBy<T>> CreateComponentsCatalogFor<T>() where T : IOrchestrationInitialMessage
        {
            _logger.Debug("CreateComponentsCatalogFor T={0}", typeof (T).FullName);

            var parts = Discover.ConcreteTypes()
                .DerivedFrom(typeof(IOrchestrationComponentInitiatedBy<T>));

            foreach (var partType in parts)
            {
                _logger.Debug("  part type={0}", partType.FullName);

                var component = _container.TryResolve(partType) as IOrchestrationComponentInitiatedBy<T>;
                // When nothing is registered, the type is registered for auto-wiring on the child
                // container and resolved again. A type that still does not resolve to the
                // interface is skipped. One that throws is also skipped, with a warning logged.
                if (component == null)
                {
                    try
                    {
                        _container.RegisterAutoWiredType(partType);

                        var r = _container.TryResolve(partType);
                        component = r as IOrchestrationComponentInitiatedBy<T>;
                        if (component == null)
                            continue;
                    }
                    catch (Exception ex)
                    {
                        _logger.Warning("=====> {0}", ex.PrettyPrint());
                        continue;
                    }
                }

                // Property injection is applied to every yielded component, including ones taken
                // from existing registrations.
                _container.AutoWire(component);

                _logger.Debug("  yield part type={0}", partType.PrettyPrint());
                yield return component;
            }
        }
    }

}
