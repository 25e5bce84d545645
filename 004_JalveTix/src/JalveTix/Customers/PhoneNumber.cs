/*
 * Wraps a phone number held as a non-empty string of numeric characters. It can only be built
 * through two factories because the constructor is private. TryCreateFrom either strips
 * non-numeric characters or rejects them, returning null on failure, while CreateFrom uses the
 * strict mode and throws instead. Instances compare by their string value through Equals,
 * GetHashCode and the == and != operators, and convert implicitly to string.
 */
using System;
using System.Linq;

namespace JalveTix.Customers
{
    [Serializable]
    public class PhoneNumber : IEquatable<PhoneNumber>
    {
        private readonly string _internal_phone_number;
        public string Value { get { return _internal_phone_number; } }


        #region static Factory methods

        /// <summary>
        /// With the default stripping, "+34 (600) 11" becomes "3460011", and input with no numeric
        /// character returns null. With stripping off, the input is kept as given, and any
        /// non-numeric character or an empty string returns null. A null input throws from the LINQ
        /// calls rather than returning null.
        /// </summary>
        public static PhoneNumber TryCreateFrom(string input_phone_number, bool silently_remove_non_valid_digits = true)
        {
            // will return null if no valid phone number candidate; if is a non valid candidate will include only the numerical values 
            if (silently_remove_non_valid_digits)
            {
                var check_candidates = input_phone_number.Any(ch => PhoneNumber.IsValid(ch));
                if (!check_candidates) return null;
            }

            var internal_value = silently_remove_non_valid_digits
                                ? new String(input_phone_number.Where(ch => PhoneNumber.IsValid(ch)).ToArray())
                                : input_phone_number;

            // In reality only dupes validation were applied if silently removing the garbge
            if (internal_value.Any(ch => !PhoneNumber.IsValid(ch))) return null;
            // Only reachable with stripping off, for an empty input; in stripping mode the earlier
            // check already guarantees at least one numeric character.
            if (!internal_value.Any()) return null;

            return new PhoneNumber(internal_value);
        }

        public static PhoneNumber CreateFrom(string input_phone_number)
        {
            var phone_number = PhoneNumber.TryCreateFrom(input_phone_number, false);
            // For example "600-11" gives null in strict mode and so throws here.
            if (phone_number == null) throw new ArgumentOutOfRangeException(string.Format("cannot create valid phone number from this input: {0}", input_phone_number));
            return phone_number;
        }

        #endregion 


        #region Validations

        // valid = not null, not empty digits and digits only
        private PhoneNumber(string phone_number)
        {
            this._internal_phone_number = phone_number;
        }

        private static bool IsValid (char ch)
        {
            // char.IsNumber also accepts non-ASCII numeric characters such as digits of other
            // scripts, so they pass both factories.
            return char.IsNumber(ch);
        }


        #endregion 


        #region 'natural' string equality and sensible casting

        // conversion casting able
        public static implicit operator string(PhoneNumber rhs)
        {
            // A null PhoneNumber converts to a null string instead of throwing.
            if (rhs == null) return null;
            return rhs.Value;
        }

        // logging and output friendliness
        public override string ToString()
        {
            return _internal_phone_number;
        }
        #endregion
        

        #region IEquatable<PhoneNumber> Members

        public bool Equals(PhoneNumber other)
        {
            // Check for null value
            if (other == null)  return false;
            if (ReferenceEquals(this, other)) return true;

            // Ordinal comparison of the stored characters, so "034" and "34" are different
            // numbers.
            return string.Equals(_internal_phone_number, other._internal_phone_number);
        }

        public override bool Equals(object obj)
        {
            // Check for null values and compare run-time types.
            if (obj == null)                    return false;
            if (ReferenceEquals(this,obj))      return true;
            if (obj.GetType() != this.GetType())return false;
            
            return Equals((PhoneNumber)obj);
        }

        public override int GetHashCode()
        {
            return _internal_phone_number.GetHashCode();
        }

        public static bool operator ==(PhoneNumber left, PhoneNumber right)
        {
            // object.Equals handles null on either side and otherwise calls the overridden
            // Equals(object), so two nulls are equal and a null never equals an instance.
            return System.Object.Equals(left, right);
        }

        public static bool operator !=(PhoneNumber left, PhoneNumber right)
        {
            return !System.Object.Equals(left, right); 
        }

        #endregion
    }
}
