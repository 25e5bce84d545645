/*
 * Caches one prototype instance per registered type and hands out fresh instances created with
 * Activator, looked up either by full type name or by type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ZALTEVAN.Core.Logging;

namespace Evolution.Reflection 
{
    public class TypeProtoypeCatalog
    {
            private ILogger _logger;

            private readonly ConcurrentDictionary<Type, object> resolvedSettings = new ConcurrentDictionary<Type, object>();


            public TypeProtoypeCatalog(ILogger logger)
            {
                _logger = logger;
            }

            public void Register(IEnumerable<Type> types_to_register)
            {
                // ToList forces the lazy Select so registration happens now; an already registered
                // type keeps its first instance. Each type needs a public parameterless
                // constructor.
                types_to_register.Select(type => resolvedSettings.GetOrAdd(type, t=>
                {
                     var o = Activator.CreateInstance(type);
                    return o;
                })).ToList();
            }

            public object Get(string type_name)
            {
                // Matches registered types only, ignoring case on the full name; returns null when
                // none matches.
                var prototype = this.resolvedSettings.FirstOrDefault(t => string.Equals(t.Key.FullName,type_name, StringComparison.OrdinalIgnoreCase));
                if (prototype.Key == null)
                    return null;
                var prototype_instance = Activator.CreateInstance(prototype.Key);
                return prototype_instance;
            }

            public object Get(Type type)
            {
                // Unregistered types are registered here on demand; the caller still gets a new
                // instance, never the cached prototype.
                var prototype = this.resolvedSettings.GetOrAdd(type, t=>
                {
                     var o = Activator.CreateInstance(type);
                    return o;
                });
                var prototype_instance = Activator.CreateInstance(prototype.GetType());
                return prototype_instance;
            }

            public T Get<T>()
            {
                var prototype = Get(typeof(T));
                return (T)prototype;
            }
        }
}
