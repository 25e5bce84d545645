/*
 * Reflection helpers for finding types. ConcreteTypes lists the exported, non-abstract,
 * non-interface, non-open-generic types of loaded assemblies that are neither dynamic nor in the
 * GAC. DerivedFrom narrows a type list by assignability.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Evolution.Streams.ObservableStreams
{
    internal static class Discover
    {
        public static IEnumerable<Type> DerivedFrom(this IEnumerable<Type> types, Type type)
        {
            // IsAssignableFrom also accepts the type itself and, for an interface, its
            // implementers.
            return types.Where(type.IsAssignableFrom);
        }

		public static IEnumerable<Type> ConcreteTypes()
        {
            return
				 AppDomain
				   .CurrentDomain
					 .GetAssemblies()
					 .Where(a => !a.IsDynamic)
					 .Where(a => !a.GlobalAssemblyCache)
					 .SelectMany(a =>
					 {
						 try
						 {
							 return a.GetExportedTypes();
						 }
						 catch (ReflectionTypeLoadException) { }
						 catch (FileNotFoundException) { }
						 // An assembly whose exported types fail to load adds nothing instead of
						 // stopping the scan.
						 return Enumerable.Empty<Type>();
					 })
					 .Where(t => !t.IsAbstract)
					 .Where(t => !t.IsInterface)
					 .Where(t => !t.IsGenericTypeDefinition);
        }
    }
}
