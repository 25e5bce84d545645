using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Evolution.Platform.Core.Extensions
{
    public static class ReflectionExtensions
    {
        /// <summary>
        /// Calls the target's public generic instance method of that name, closed over one type
        /// argument. The method's own exception is rethrown as it is.
        /// </summary>
        public static object InvokeGenericMethod(this object target, string methodName, Type genericArgument, params object[] parameters)
        {
            return target.InvokeGenericMethod_wManyGenericParams(methodName, new[] { genericArgument }, parameters);
        }

        /// <summary>
        /// Calls the target's public generic instance method of that name with as many type
        /// parameters as given type arguments and as many parameters as given arguments.
        /// </summary>
        public static object InvokeGenericMethod_wManyGenericParams(this object target, string methodName, Type[] genericArguments, object[] parameters)
        {
            if (target == null) throw new ArgumentNullException("target");
            parameters = parameters ?? new object[0];
            var method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == methodName && m.IsGenericMethodDefinition
                                     && m.GetGenericArguments().Length == genericArguments.Length
                                     && m.GetParameters().Length == parameters.Length);
            if (method == null)
                throw new MissingMethodException(target.GetType().FullName, methodName);
            return Invoke(method.MakeGenericMethod(genericArguments), target, parameters);
        }

        /// <summary>
        /// Calls the target's public one-parameter method of that name that takes the argument's
        /// type (exactly, else the first that accepts it).
        /// </summary>
        public static object InvokeMethod(this object target, string methodName, object parameter)
        {
            if (target == null) throw new ArgumentNullException("target");
            var candidates = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == methodName && !m.IsGenericMethodDefinition && m.GetParameters().Length == 1)
                .ToList();
            var method = parameter == null
                ? candidates.FirstOrDefault(m => !m.GetParameters()[0].ParameterType.IsValueType)
                : candidates.FirstOrDefault(m => m.GetParameters()[0].ParameterType == parameter.GetType())
                  ?? candidates.FirstOrDefault(m => m.GetParameters()[0].ParameterType.IsInstanceOfType(parameter));
            if (method == null)
                throw new ArgumentException(string.Format("Unable to find method {0} with parameter type {1}",
                    methodName, parameter == null ? "null" : parameter.GetType().Name));
            return Invoke(method, target, new[] { parameter });
        }

        private static object Invoke(MethodInfo method, object target, object[] parameters)
        {
            try
            {
                return method.Invoke(target, parameters);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Shallow copy of the dictionary (same comparer).
        /// </summary>
        public static Dictionary<string, string> Clone(this Dictionary<string, string> source)
        {
            return source == null ? null : new Dictionary<string, string>(source, source.Comparer);
        }
    }
}
