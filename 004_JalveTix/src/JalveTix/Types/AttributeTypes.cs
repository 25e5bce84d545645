/*
 * Wraps text in small classes that each keep at most a fixed number of characters, cut from the
 * start when constructed, and convert back to string implicitly. A shorter input is kept whole. A
 * null argument throws NullReferenceException, because Substring is called on it.
 */
using System;
using System.Linq;

namespace JalveTix.Types
{
    // DEFINICIÓN DE NUEVOS TIPOS
    // --------------------------------------

    // Longitudes máximas de campos de texto:
    public class String36 { private string _value; public String36(string s) { _value = s.Substring(0, Math.Min(36, s.Length)); } public static implicit operator string(String36 me) { return me._value; } }
    /// <summary>
    /// Example: new String10("ABCDEFGHIJKL") keeps "ABCDEFGHIJ", since Math.Min(10, 12) is 10; new
    /// String10("ABC") keeps "ABC".
    /// </summary>
    public class String10 { private string _value; public String10(string s) { _value = s.Substring(0, Math.Min(10, s.Length)); } public static implicit operator string(String10 me) { return me._value; } }
    public class String16 { private string _value; public String16(string s) { _value = s.Substring(0, Math.Min(16, s.Length)); } public static implicit operator string(String16 me) { return me._value; } }
    public class String20 { private string _value; public String20(string s) { _value = s.Substring(0, Math.Min(20, s.Length)); } public static implicit operator string(String20 me) { return me._value; } }
    public class String30 { private string _value; public String30(string s) { _value = s.Substring(0, Math.Min(30, s.Length)); } public static implicit operator string(String30 me) { return me._value; } }
    /// <summary>
    /// The widest cap here is 50. PhoneNumber below uses the same 30-character cap as String30 but
    /// is a separate type, so the two cannot be swapped without going through string.
    /// </summary>
    public class String50 { private string _value; public String50(string s) { _value = s.Substring(0, Math.Min(50, s.Length)); } public static implicit operator string(String50 me) { return me._value; } }

    // Teléfono:
    public class PhoneNumber { private string _value; public PhoneNumber(string s) { _value = s.Substring(0, Math.Min(30, s.Length)); } public static implicit operator string(PhoneNumber me) { return me._value; } }
}
