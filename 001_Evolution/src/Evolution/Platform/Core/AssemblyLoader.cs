/*
 * Loads an assembly by name and picks the types in it that are assignable to T and whose full name
 * matches a given class name, ignoring case. It then creates the first match through reflection,
 * using either a parameterless constructor or a one-argument constructor. The Try variants call
 * the loading methods, log any exception at trace and error level, and return null. GetTypes
 * returns the matching types without creating an instance. All methods are static, so the Instance
 * singleton carries no state they depend on.
 */
using Evolution.Platform.Core.Runtime.Loader;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Evolution.Platform.Core
{
    public class AssemblyLoader
    {
        /// <summary>
        /// Set once by the static constructor before the type is first used.
        /// </summary>
        public static AssemblyLoader Instance { get; private set; }
        static AssemblyLoader()
        {
            Instance = new AssemblyLoader();
        }
        public static T LoadAndCreateInstance<T>(string assemblyName, string className, ILogger logger) where T : class
        {
            AssemblyName asmName = new AssemblyName(assemblyName);
            Assembly asm = Assembly.Load(asmName);
            logger.Trace(string.Format("{0}", asm.ToString()));

            var requiredType = typeof(T);
            // A type must pass both tests: it implements or derives from T, and its
            // namespace-qualified name equals className in any casing, so "my.ns.foo" selects
            // My.Ns.Foo.
            var candidateTypes = TypeUtils.GetTypes(asm, type => requiredType.IsAssignableFrom(type) && type.FullName.Equals(className, StringComparison.InvariantCultureIgnoreCase));

            // First throws InvalidOperationException when nothing matches; the Try variants turn
            // that into a null result.
            var my_class = candidateTypes.First();
            // The true argument lets a non-public parameterless constructor be used.
            T serv = (T)Activator.CreateInstance(my_class, true);
            return serv;
        }

        public static T LoadAndCreateInstance<T>(string assemblyName, string className, object arg, ILogger logger) where T : class
        {
            AssemblyName asmName = new AssemblyName(assemblyName);
            Assembly asm = Assembly.Load(asmName);
            logger.Trace(string.Format("{0}", asm.ToString()));

            var requiredType = typeof(T);
            var candidateTypes = TypeUtils.GetTypes(asm, type => requiredType.IsAssignableFrom(type) && type.FullName.Equals(className, StringComparison.InvariantCultureIgnoreCase));

            var my_class = candidateTypes.First();
            // Activator picks the constructor whose single parameter accepts the runtime type of
            // arg.
            T serv = (T)Activator.CreateInstance(my_class, new object[] { arg });
            return serv;
        }

        /// <summary>
        /// Returns null, which is default for a class T, after logging, whether the assembly load,
        /// the type lookup or the constructor failed.
        /// </summary>
        public static T TryLoadAndCreateInstance<T>(string assemblyName, string className, ILogger logger) where T : class
        {
            try
            {
                var obj = LoadAndCreateInstance<T>(assemblyName, className, logger);
                logger.Trace(string.Format("[{0}] {1} Loaded using default constructor", assemblyName, className));
                return obj;
            }
            catch (Exception ex)
            {
                logger.Trace(string.Format("[{0}] {1} trying with default constructor failed because: {2}", assemblyName, className, ex.GetOriginalException().Message));
                logger.Error("TryLoadAndCreateInstance: " + ex.GetOriginalException().Message);
            }

            return default(T);
        }

        public static T TryLoadAndCreateInstance<T>(string assemblyName, string className, ILogger logger, object arg) where T : class
        {
            try
            {
                var obj = LoadAndCreateInstance<T>(assemblyName, className, arg, logger);
                // The success trace names the argument's runtime type to show which constructor
                // overload was bound.
                logger.Trace(string.Format("[{0}] {1} Loaded with constructor type {2}", assemblyName, className, arg.GetType().Name));
                return obj;
            }
            catch (Exception ex)
            {
                logger.Trace(string.Format("[{0}] {1} trying with arg constructor failed because: {2}", assemblyName, className, ex.GetOriginalException().Message));
                logger.Error("TryLoadAndCreateInstance exception: " + ex.GetOriginalException().Message);
            }

            return default(T);
        }

        /// <summary>
        /// Assembly.Load runs immediately and is not caught, so a missing assembly throws to the
        /// caller.
        /// </summary>
        public static IEnumerable<Type> GetTypes<T>(string assemblyName, string className, ILogger logger) where T : class
        {
            AssemblyName asmName = new AssemblyName(assemblyName);
            Assembly asm = Assembly.Load(asmName);
            logger.Debug(string.Format("class : {0}, from {1}", className, asm.ToString()));

            var requiredType = typeof(T);
            var candidateTypes = TypeUtils.GetTypes(asm, type => requiredType.IsAssignableFrom(type) && type.FullName.Equals(className, StringComparison.InvariantCultureIgnoreCase));
            return candidateTypes;
        }
    }
}
