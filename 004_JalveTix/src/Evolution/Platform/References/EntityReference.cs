/*
 * Stores an entity id as text, so a reference built from a long equals one built from its decimal
 * string, and each derived reference type only forwards its two constructors here. Equals,
 * GetHashCode, == and != all compare that text ordinally and case-sensitively. The object overload
 * also requires the exact same runtime type, so a UserReference and a CustomerReference with the
 * same id are never equal.
 */
namespace Evolution.Platform.References
{
    using System;

    /// <summary>
    /// Value object wrapping an entity id as text; equality compares that text, case-sensitive, and
    /// only between references of the same type (same shape as ServiceReference). Base of the
    /// user, group, customer, campaign, transaction and assignable-element references.
    /// </summary>
    [Serializable]
    public abstract class EntityReference<TSelf> : IEquatable<TSelf>, IEntityReference<long>
        where TSelf : EntityReference<TSelf>
    {
        private readonly string _reference;

        public string Value
        {
            get { return _reference; }
        }

        protected EntityReference(string reference)
        {
            _reference = reference;
        }

        protected EntityReference(long reference)
        {
            // new UserReference(42) and new UserReference("42") are equal, but "042" or " 42"
            // gives a different reference.
            _reference = reference.ToString();
        }

        public static implicit operator string(EntityReference<TSelf> rhs)
        {
            return rhs.Value;
        }

        public override string ToString()
        {
            return _reference;
        }

        public bool Equals(TSelf other)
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

            // Checked before the cast below, so another subclass or an unrelated object returns
            // false instead of throwing InvalidCastException.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((TSelf)obj);
        }

        public override int GetHashCode()
        {
            // The string constructor accepts null text, which hashes to 0; two such references are
            // equal, because string.Equals treats two nulls as equal.
            return _reference == null ? 0 : _reference.GetHashCode();
        }

        public static bool operator ==(EntityReference<TSelf> left, EntityReference<TSelf> right)
        {
            // Static object.Equals gives true when both are null and false when only one is;
            // otherwise it calls the object overload above.
            return Equals(left, right);
        }

        public static bool operator !=(EntityReference<TSelf> left, EntityReference<TSelf> right)
        {
            return !Equals(left, right);
        }
    }
}
