/*
 * Represents a role by a lowercased id. Equality and hashing ignore the id's case, so two Rol
 * instances whose ids differ only in case compare equal and hash alike. ClaimValue exposes that id
 * for use as a claim value.
 */
namespace JalveTix.Manager.Models.Users
{
    using System;
    using System.Reflection;

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class Rol : IEquatable<Rol>
    {
        public static readonly string ClaimType = "evolution.rol";

        private string _id;

        public string Id
        {
            get { return _id; }
            set
            {
                // ToLowerInvariant normalises every stored id, so "Admin_Users" becomes
                // "admin_users"; assigning null throws here.
                _id = value.ToLowerInvariant();
            }
        }

        public static string ClaimValue(Rol rol)
        {
            return rol.Id;
        }

        public bool Equals(Rol other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return Id.Equals(other.Id, StringComparison.CurrentCultureIgnoreCase);
        }

        public override int GetHashCode()
        {
            int idHashCode = Id == null ? 0 : Id.ToLowerInvariant().GetHashCode();
            return idHashCode;
        }
    }
}
