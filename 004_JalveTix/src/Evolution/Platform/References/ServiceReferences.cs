/*
 * Models which user or group is assigned to a service, and compares service references by their
 * string value. ServiceAssignment keeps the assignee only as an AssignableElementReference built
 * from the user's or group's Value. ClaimValue returns the service reference string that goes with
 * the ClaimType name. ServiceReference stores one string, from text or from a long's decimal form,
 * and its equality, hashing and operators all rest on that string.
 */
namespace Evolution.Platform.References
{
    using System;

    [Serializable]
    public class ServiceAssignment
    {
        public static readonly string ClaimType = "evolution.serviceassignement";

        public AssignableElementReference AssigneeRef { get; protected set; }      
        public ServiceReference ServiceRef { get; protected set; }

        public ServiceAssignment()
        {
        }

        public ServiceAssignment(UserReference userRef, ServiceReference serviceRef)
        {
            // Only userRef.Value reaches AssignableElementReference, so the assignee's kind is not
            // passed on; the group constructor does the same.
            AssigneeRef = new AssignableElementReference(userRef.Value);
            ServiceRef = serviceRef;
        }

        public ServiceAssignment(UserGroupReference groupRef, ServiceReference serviceRef)
        {
            AssigneeRef = new AssignableElementReference(groupRef.Value);
            ServiceRef = serviceRef;
        }

        public static string ClaimValue(ServiceAssignment sa)
        { 
          return sa.ServiceRef.Value;
        }

        public static string ClaimValue(ServiceReference sa)
        {
          return sa.Value;
        }
    }

    [Serializable]
    public class ServiceReference : IEquatable<ServiceReference>, IEntityReference<long>
    {
        private readonly string _reference;

        public string Value
        {
            get { return _reference; }
        }

        public ServiceReference(string reference)
        {
            _reference = reference;
        }

        public ServiceReference(long reference)
        {
            _reference = reference.ToString();
        }

        public static implicit operator string(ServiceReference rhs)
        {
            return rhs.Value;
        }

        public override string ToString()
        {
            return _reference;
        }

        public bool Equals(ServiceReference other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // string.Equals is ordinal and case-sensitive, so "12" and "012" are different
            // services even though both parse to 12.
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

            // Requires identical runtime types, so through this overload a subclass instance never
            // equals a plain ServiceReference.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ServiceReference)obj);
        }

        public override int GetHashCode()
        {            
            return _reference.GetHashCode();
        }

        public static bool operator ==(ServiceReference left, ServiceReference right)
        {
            // The static object.Equals returns true for two nulls and false for exactly one null;
            // otherwise it calls the Equals(object) override.
            return Equals(left, right);
        }

        public static bool operator !=(ServiceReference left, ServiceReference right)
        {
            return !Equals(left, right);
        }
    }
}
