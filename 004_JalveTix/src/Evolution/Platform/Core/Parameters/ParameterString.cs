/*
 * Parse wraps any string in a new T without checks, so Parse(null) yields an instance whose
 * HasValue is false.
 */
namespace Evolution.Platform.Core.Parameters
{
    public abstract class ParameterString<T> : Parameter<string> where T : ParameterString<T>, new()
    {       
        public new static T Parse(string value)
        {
            T p = new T();
            p._value = value;
            return p;
        }
    }
}
