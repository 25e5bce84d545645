// Stands in for DapperUtil of the outside library DapperV2 (a layer over Dapper that no registry
// serves). Only the members the project calls: the parameter names and values of a parameter
// object, read the way Dapper reads a parameter template (public readable instance properties).
// The queries themselves (Query, Execute, DbString, DynamicParameters) come from the Dapper package.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DapperV2
{
    public static class DapperUtil
    {
        /// <summary>
        /// Names of the public readable, non-indexed instance properties of the parameter object.
        /// </summary>
        public static List<string> GetParamNames(object o)
        {
            if (o == null)
                return new List<string>();
            return ReadableProperties(o).Select(p => p.Name).ToList();
        }

        /// <summary>
        /// Value of the named property of the parameter object; null when it has no such property.
        /// </summary>
        public static object GetParamValue(object o, string name)
        {
            var prop = ReadableProperties(o).FirstOrDefault(p => p.Name == name);
            return prop == null ? null : prop.GetValue(o, null);
        }

        static IEnumerable<PropertyInfo> ReadableProperties(object o)
        {
            return o.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.GetGetMethod(false) != null && p.GetIndexParameters().Length == 0);
        }
    }
}
