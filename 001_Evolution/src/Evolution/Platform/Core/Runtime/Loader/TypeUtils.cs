/*
 * Returns the types of a non-dynamic assembly that pass whereFunc, leaving out privately nested
 * types; the Where filter is deferred, so whereFunc runs only as the result is enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Evolution.Platform.Core.Runtime.Loader
{
    static internal class TypeUtils
    {
        public static IEnumerable<Type> GetTypes(Assembly assembly, Func<Type, bool> whereFunc)
        {
            if (!assembly.IsDynamic)
            {
                return assembly.GetTypes().Where(type =>
                                                     type.IsNestedPrivate == false
                                                     &&
                                                     whereFunc(type)
                                                     );
            }
            // Dynamic assemblies yield an empty sequence and their types are never queried.
            return Enumerable.Empty<Type>();
        }
    }
}
