using System;
using System.Collections.Generic;
using System.Reflection;

namespace Evolution.Platform.Core.Parameters
{
    /// <summary>
    /// A service's parameters over a name/value dictionary (the descriptor's ServiceParameters).
    /// Names are case-insensitive. Get&lt;T&gt;(name) builds T through its static Parse(string)
    /// (ParameterString, ParameterInt32, TimeoutBase, UriParameter); null when the name is absent.
    /// </summary>
    public class DictionaryParameters : IParameters
    {
        private readonly Dictionary<string, string> _values;

        public DictionaryParameters(IDictionary<string, string> values)
        {
            _values = values == null
                ? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, string>(values, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The name is not known from the callers: the plainest one, T's class name, is used.
        /// </summary>
        public T Get<T>() where T : IParameter, new()
        {
            return Get<T>(typeof(T).Name);
        }

        public T Get<T>(string name) where T : IParameter, new()
        {
            string raw;
            if (name == null || !_values.TryGetValue(name, out raw))
                return default(T);

            var parse = typeof(T).GetMethod("Parse", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy,
                null, new[] { typeof(string) }, null);
            if (parse == null)
                throw new InvalidOperationException(string.Format("{0} has no static Parse(string)", typeof(T).FullName));
            try
            {
                return (T)parse.Invoke(null, new object[] { raw });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public string Get(string name)
        {
            string raw;
            return name != null && _values.TryGetValue(name, out raw) ? raw : null;
        }
    }
}
