using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Evolution.Platform.Core.Parameters
{
    /// <summary>
    /// The module's settings (the descriptor's Settings): each entry is a settings section keyed by
    /// the name of the type it reads into (class name or full name, case-insensitive). Get(Type)
    /// converts the section into that type; null when there is no section for it.
    /// </summary>
    public class DictionarySettings : ISettings
    {
        private readonly Dictionary<string, object> _sections;

        public DictionarySettings(IDictionary<string, object> settings)
        {
            _sections = settings == null
                ? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, object>(settings, StringComparer.OrdinalIgnoreCase);
        }

        public object Get(Type type)
        {
            if (type == null) throw new ArgumentNullException("type");
            object section;
            if (!_sections.TryGetValue(type.FullName, out section) && !_sections.TryGetValue(type.Name, out section))
                return null;
            if (section == null || type.IsInstanceOfType(section))
                return section;

            var token = section as JToken ?? JToken.FromObject(section);
            return token.ToObject(type);
        }

        public T Get<T>()
        {
            var r = Get(typeof(T));
            return r == null ? default(T) : (T)r;
        }
    }
}
