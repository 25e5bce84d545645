/*
 * Extension helpers that filter types by assignability or by open generic interface, plus scans of
 * loaded assemblies for concrete types or for classes. The scans look only at assemblies already
 * loaded into the current AppDomain that are neither dynamic nor from the global assembly cache.
 * An assembly whose exported types cannot be loaded contributes nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Evolution.Reflection
{
    public static class Discover
    {
        public static IEnumerable<Type> DerivedFrom(this IEnumerable<Type> types,Type type){
            // IsAssignableFrom also accepts the type itself and, for an interface, every
            // implementer.
            return types.Where(type.IsAssignableFrom);
        }

        public static IEnumerable<Type> ImplementsGenericInterface(this IEnumerable<Type> types,Type type)
        {
            // Pass an open definition such as typeof(IEnumerable<>); List<int> then matches.
            return types.Where(t => t.GetInterfaces().Any(
                x => x.IsGenericType &&
                     x.GetGenericTypeDefinition() == type));
        }

        public static bool IsImplementsGenericInterface(this Type type,Type interface_type)
        {
            return type.GetInterfaces().Any(
                x => x.IsGenericType &&
                     x.GetGenericTypeDefinition() == interface_type);
        }

        public static IEnumerable<Type> SelectGenericInterfaces(this Type types, Type interface_type)
        {
            // Returns the closed forms, e.g. IEnumerable<int> for List<int> with
            // typeof(IEnumerable<>).
            return types.GetInterfaces().Where(x => x.IsGenericType && x.GetGenericTypeDefinition() == interface_type); 
        }

        /// <summary>
        /// Static classes are dropped too, being abstract at the type level.
        /// </summary>
        public static IEnumerable<Type> ConcreteTypes()
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .Where(a => !a.GlobalAssemblyCache)
                .SelectMany(a =>
                {
                   {
                    try
                    {
                      return a.GetExportedTypes();
                    }
                    catch (TypeLoadException) { }
                    catch (ReflectionTypeLoadException) { }
                    catch(System.IO.FileNotFoundException) { }
                    catch(System.IO.FileLoadException) { }
                    // A failing assembly yields no types instead of stopping the whole scan.
                    return Enumerable.Empty<Type>();
                   }
                })
                .Where(t => !t.IsAbstract)
                .Where(t => !t.IsInterface)
                .Where(t => !t.IsGenericTypeDefinition);

        }


        /// <summary>
        /// Unlike ConcreteTypes, keeps abstract classes and open generic classes.
        /// </summary>
        public static IEnumerable<Type> AllClasses()
        {
             return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .Where(a => !a.GlobalAssemblyCache)
                .SelectMany(a =>
                {
                   {
                    try
                    {

                      return a.GetExportedTypes();
                    
                    }
                    catch (ReflectionTypeLoadException) { }
                    catch(System.IO.FileNotFoundException) { }
                    catch (TypeLoadException) { }
                    catch(System.IO.FileLoadException) { }
                    return Enumerable.Empty<Type>();
                   }
                   
                }).Where(t=> t.IsClass);

        }

    }

}
