/*
 * Parse turns text into a new instance of the concrete subclass T holding the int, and returns
 * null instead of throwing when int.TryParse fails, for example on "12a".
 */
namespace Evolution.Platform.Core.Parameters
{
    public abstract class ParameterInt32<T> : Parameter<int> where T : ParameterInt32<T>, new()
    {        
        public new static T Parse(string value)
        {
            int v;
            if (!int.TryParse(value, out v))
            {
                return null;
            }

            T p = new T();
            p._value = v;
            return p;
        }
    }
}
