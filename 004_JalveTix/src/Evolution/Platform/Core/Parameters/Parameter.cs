/*
 * Stores one optional setting value of type T and reads it with a fallback. ValueOrDefault, called
 * statically or as the extension p.ValueOrDefault(5), returns 5 when p is null or HasValue is
 * false, and otherwise returns Value.
 */
namespace Evolution.Platform.Core.Parameters
{    
    public abstract class Parameter<T> : IParameter
    {
        protected T _value;       

        public T Value { 
            get {
                return _value;
            }
            set {
                _value = value;
            }
        }

        public static T ValueOrDefault(Parameter<T> parameter, T default_value)
        {
            if (parameter == null)
            {
                return default_value;
            }

            if (!parameter.HasValue())
            {
                return default_value;
            }

            return parameter.Value;
        }


        public bool HasValue()
        {
            // For value types such as int or TimeSpan the boxed value is never null, so this check
            // is always true for them.
            return null != _value;
        }

        public override string ToString()
        {
            return string.Format("parameter value: {0}", null == this._value ? "empty" : this._value.ToString());
        }
    }

    public static class ParameterExtensions
    {
        public static T ValueOrDefault<T>(this Parameter<T> p, T default_value)
        {
            if (p == null)
            {
                return default_value;
            }

            return Parameter<T>.ValueOrDefault(p, default_value);
        }
    }
}
