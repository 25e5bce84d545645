using System;

namespace Evolution.Platform.Auth
{
    /// <summary>
    /// A role name as read from the database; two names with the same value are equal, so a list of
    /// them can be made distinct.
    /// </summary>
    public class RolName : IEquatable<RolName>
    {
        public string Value { get; private set; }

        public RolName(string value)
        {
            Value = value;
        }

        public bool Equals(RolName other)
        {
            return other != null && string.Equals(Value, other.Value);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RolName);
        }

        public override int GetHashCode()
        {
            return Value == null ? 0 : Value.GetHashCode();
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
