using System;
using System.Reflection;

namespace JalveTix.Types
{
    // Clase de miembros estáticos:
    internal static class Conversions
    {
        /// <summary>
        /// Copies every public field of src into the public field of dest with the same name.
        /// Fields are looked up on the runtime types of both objects, never on T, and properties
        /// are not copied.
        /// </summary>
        public static void CloneFrom<T>(T dest, object src)
        {
            // GetFields() with no flags also returns public static fields, so those take part in
            // the copy too.
            FieldInfo [] src_fields = src.GetType().GetFields();
            foreach (FieldInfo src_f in src_fields)
            {
                String name = src_f.Name;
                FieldInfo dest_field = dest.GetType().GetField(name);
                // Names match case-sensitively. A source field with no counterpart is skipped, but
                // a counterpart of an incompatible type makes SetValue throw ArgumentException.
                if (dest_field != null)
                {
                    object val = src_f.GetValue(src);
                    dest_field.SetValue(dest, val);
                }
            }
        }
    }

    // Miembros extendidos:
    public static class ConversionsExtensions
    {
        /// <summary>
        /// Copia el contenido de un objeto a otro por el metodo de coincidencia de nombres de campos.
        /// </summary>
        /// <param name="src">Objeto origen.</param>
        /// <param name="dest">Objeto destino.</param>
        public static void CloneFrom<T>(this T dest, object src)
        {
            // Same field-by-name copy as Conversions.CloneFrom.
            FieldInfo[] src_fields = src.GetType().GetFields();
            foreach (FieldInfo src_f in src_fields)
            {
                String name = src_f.Name;
                FieldInfo dest_field = dest.GetType().GetField(name);
                if (dest_field != null)
                {
                    object val = src_f.GetValue(src);
                    dest_field.SetValue(dest, val);
                }
            }
        }

        /// <summary>
        /// Copia el contenido de un objeto a otro pero ademas especificando el tipo del objeto destino.
        /// </summary>
        /// <param name="src">Objeto origen</param>
        /// <param name="target_type">Tipo del objeto destino</param>
        /// <param name="dest">Objeto destino</param>
        public static void CloneFrom(this object dest, Type target_type, object src)
        {
            Type myself = typeof(Conversions);
            // Conversions declares only one public static CloneFrom, so this lookup by name finds
            // exactly one method.
            MethodInfo m = myself.GetMethod("CloneFrom", BindingFlags.Public | BindingFlags.Static);
            Type[] type_list = new Type[] { target_type };
            // target_type only becomes T; fields are still matched on the runtime types of dest
            // and src.
            MethodInfo gen_met = m.MakeGenericMethod(type_list);
            object ret = gen_met.Invoke(null, new object[] { dest, src });
        }
    }
}
