namespace Evolution.Platform.References
{
    using System;

    /// <summary>
    /// Value object wrapping a customer id as text; equality compares that text, case-sensitive
    /// (same shape as ServiceReference).
    /// </summary>
    [Serializable]
    public class CustomerReference : IEquatable<CustomerReference>, IEntityReference<long>
    {
        private readonly string _reference;

        public string Value
        {
            get { return _reference; }
        }

        public CustomerReference(string reference)
        {
            _reference = reference;
        }

        public CustomerReference(long reference)
        {
            _reference = reference.ToString();
        }

        public static implicit operator string(CustomerReference rhs)
        {
            return rhs.Value;
        }

        public override string ToString()
        {
            return _reference;
        }

        public bool Equals(CustomerReference other)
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

            return Equals((CustomerReference)obj);
        }

        public override int GetHashCode()
        {
            return _reference == null ? 0 : _reference.GetHashCode();
        }

        public static bool operator ==(CustomerReference left, CustomerReference right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(CustomerReference left, CustomerReference right)
        {
            return !Equals(left, right);
        }
    }
}
