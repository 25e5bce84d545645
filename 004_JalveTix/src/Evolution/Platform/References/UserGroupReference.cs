namespace Evolution.Platform.References
{
    using System;

    /// <summary>
    /// Value object wrapping a user group id as text; equality compares that text, case-sensitive
    /// (same shape as ServiceReference).
    /// </summary>
    [Serializable]
    public class UserGroupReference : IEquatable<UserGroupReference>, IEntityReference<long>
    {
        private readonly string _reference;

        public string Value
        {
            get { return _reference; }
        }

        public UserGroupReference(string reference)
        {
            _reference = reference;
        }

        public UserGroupReference(long reference)
        {
            _reference = reference.ToString();
        }

        public static implicit operator string(UserGroupReference rhs)
        {
            return rhs.Value;
        }

        public override string ToString()
        {
            return _reference;
        }

        public bool Equals(UserGroupReference other)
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

            return Equals((UserGroupReference)obj);
        }

        public override int GetHashCode()
        {
            return _reference == null ? 0 : _reference.GetHashCode();
        }

        public static bool operator ==(UserGroupReference left, UserGroupReference right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(UserGroupReference left, UserGroupReference right)
        {
            return !Equals(left, right);
        }
    }
}
