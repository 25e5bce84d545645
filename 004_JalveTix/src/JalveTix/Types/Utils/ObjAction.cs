/*
 * Reflection helpers that copy, clear and compare public properties by name. Copy and Equals
 * choose properties from the compile-time type arguments, while Nullify reads the runtime type, so
 * an object held in a base-class variable is copied and compared only on its base-class
 * properties. CloneFrom is Copy with its two arguments swapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data.SqlClient;
using System.ComponentModel.DataAnnotations;

namespace JalveTix.Types.Utils
{
    public static class ObjAction
    {
        public static void Copy<T, TU>(this T source, TU dest)
        {
            List<PropertyInfo> srcProps = typeof(T).GetProperties().Where(x => x.CanRead).ToList();
            List<PropertyInfo> destProps = typeof(TU).GetProperties().Where(x => x.CanWrite).ToList();

            foreach (PropertyInfo sourceProp in srcProps)
            {
                // Properties whose type lives in System.Collections.Generic, such as List<T>, are
                // skipped, so collections are neither copied nor shared by reference.
                if (!sourceProp.PropertyType.Namespace.ToLower().Contains("system.collections.generic"))
                {
                    // A destination property qualifies only when it has the same name and can hold
                    // the source type: an int source with an int? destination qualifies, but an
                    // int? source with an int destination does not.
                    var src = destProps.Where(x => x.Name == sourceProp.Name).Where(x => x.PropertyType.IsAssignableFrom(sourceProp.PropertyType));
                    if (src.Any())
                    {
                        var d = src.First(x => x.Name == sourceProp.Name);
                        // For int?, long? and DateTime? sources, a null value is not written, so
                        // the destination keeps what it had; only a present value is set.
                        if (sourceProp.PropertyType == typeof(int?))
                        {
                            var n = (int?)sourceProp.GetValue(source, null);
                            if (n.HasValue)
                            {
                                d.SetValue(dest, n.Value, null);
                            }
                        }
                        else if (sourceProp.PropertyType == typeof(long?))
                        {
                            var n = (long?)sourceProp.GetValue(source, null);
                            if (n.HasValue)
                            {
                                d.SetValue(dest, n.Value, null);
                            }
                        }
                        else if (sourceProp.PropertyType == typeof(DateTime?))
                        {
                            var n = (DateTime?)sourceProp.GetValue(source, null);
                            if (n.HasValue)
                            {
                                d.SetValue(dest, n.Value, null);
                            }
                        }
                        else if (d.PropertyType.IsAssignableFrom(sourceProp.PropertyType))
                        {
                            // Any other type is assigned as it is, null included, and
                            // reference-type values end up shared between the two objects rather
                            // than duplicated.
                            d.SetValue(dest, sourceProp.GetValue(source, null), null);
                        }
                    }
                }
            }
        }

        public static void Nullify<T>(this T obj)
        {
            PropertyInfo[] objProps = obj.GetType().GetProperties();

            foreach (PropertyInfo objProp in objProps)
            {
                // Only string, int? and long? properties are set to null; every other type,
                // DateTime? included, keeps its value.
                if (objProp.PropertyType == typeof(string) ||
                    objProp.PropertyType == typeof(int?) ||
                    objProp.PropertyType == typeof(long?))
                {
                    objProp.SetValue(obj, null, null);
                }
            }
        }

        /// <summary>
        /// Two objects count as equal when every readable non-collection property of T matches by
        /// object.Equals, with null matching only null; the first mismatch returns false.
        /// </summary>
        public static bool Equals<T>(this T obj1, T obj2)
        {
            List<PropertyInfo> props1 = typeof(T).GetProperties().Where(x => x.CanRead).ToList();
            List<PropertyInfo> props2 = typeof(T).GetProperties().Where(x => x.CanRead).ToList();

            foreach (PropertyInfo src1 in props1)
            {
                if (!src1.PropertyType.Namespace.ToLower().Contains("system.collections.generic"))
                {
                    if (props2.Any(x => x.Name == src1.Name))
                    {
                        var v1 = src1.GetValue(obj1, null);
                        var d2 = props2.First(x => x.Name == src1.Name);
                        var v2 = d2.GetValue(obj2, null);

                        if (v1 != null)
                        {
                            if (!v1.Equals(v2))
                            {
                                return false;
                            }
                        }
                        else if (v2 != null)
                        {
                            return false;
                        }
                    }
                }

            }

            return true;
        }

        /// <summary>
        /// This copies the properties of the source object onto this object.
        /// </summary>
        /// <param name="dest"></param>
        /// <param name="src"></param>
        public static void CloneFrom<T, TSource>(this T dest, TSource src)
        {
            // The arguments are passed in reverse order, so the object this is called on is the
            // one that receives the values.
            Copy(src, dest);
        }
    }
}
