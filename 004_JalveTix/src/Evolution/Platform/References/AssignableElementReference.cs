namespace Evolution.Platform.References
{
    using System;

    /// <summary>
    /// Value object wrapping a user or user group id as text; equality compares that text, case-sensitive
    /// (same shape as ServiceReference).
    /// </summary>
    [Serializable]
    public class AssignableElementReference : IEquatable<AssignableElementReference>, IEntityReference<long>
    {
        private readonly string _reference;

        public string Value
        {
            get { return _reference; }
        }

        public AssignableElementReference(string reference)
        {
            _reference = reference;
        }

        public AssignableElementReference(long reference)
        {
            _reference = reference.ToString();
        }

        public static implicit operator string(AssignableElementReference rhs)
        {
            return rhs.Value;
        }

        public override string ToString()
        {
            return _reference;
        }

        public bool Equals(AssignableElementReference other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return string.Equals(_reference, other._reference);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((AssignableElementReference)obj);
        }

        public override int GetHashCode()
        {
            return _reference == null ? 0 : _reference.GetHashCode();
        }

        public static bool operator ==(AssignableElementReference left, AssignableElementReference right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(AssignableElementReference left, AssignableElementReference right)
        {
            return !Equals(left, right);
        }
    }
}
