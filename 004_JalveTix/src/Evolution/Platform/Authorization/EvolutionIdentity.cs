/*
 * Implements IIdentity with a nullable numeric user id and a dictionary of string claims. The
 * constructors build an identity from a raw id, from an IHaveUserId, from a UserReference, or from
 * another identity. Only the copy constructor and the IIdentity-based one carry over
 * IsAuthenticated; the others start unauthenticated until SetAuthenticated is called. ClaimKV
 * turns a list of permissions, roles or services into one claim, joining their names, ids or
 * values with commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Evolution.Platform.References;
using JalveTix.Types.Admin.Security;
using System.Security.Principal;

namespace Evolution.Platform.Authorization {
    public class EvolutionIdentity : IIdentity {
        #region Constructors
        /// <summary>
        /// UserId, Name and AuthenticationType all stay null and IsAuthenticated stays false. Only
        /// Claims is created.
        /// </summary>
        public EvolutionIdentity() {
            this.Claims = new Dictionary<string, string>();
        }

        public EvolutionIdentity(long userId, string user_name) {
            this.Claims = new Dictionary<string, string>();
            this.UserId = userId;
            this.Name = user_name; // see Name property for details
        }

        public EvolutionIdentity(IHaveUserId other, string user_name) {
            this.Claims = new Dictionary<string, string>();
            this.UserId = other.UserId;
            this.Name = user_name; // see Name property for details
        }

        /// <summary>
        /// Copies every claim into a new dictionary, so adding or removing claims on one identity
        /// does not change the other.
        /// </summary>
        public EvolutionIdentity(EvolutionIdentity other) {
            this.UserId = other.UserId;
            this.Name = other.Name;
            this.AuthenticationType = other.AuthenticationType;
            this.IsAuthenticated = other.IsAuthenticated;

            this.Claims = new Dictionary<string, string>();
            foreach (var each in other.Claims) {
                this.Claims.Add(each);
            }
        }

        public EvolutionIdentity(UserReference user_ref, string user_name) {
            this.Claims = new Dictionary<string, string>();
            this.UserId = user_ref.AsLong();
            this.Name = user_name; // see Name property for details
        }
        /// <summary>
        /// Takes the name and authentication state from a foreign identity but none of its claims;
        /// the user id comes from the second argument.
        /// </summary>
        public EvolutionIdentity(System.Security.Principal.IIdentity other, long userID) {
            this.Name = other.Name;
            this.AuthenticationType = other.AuthenticationType;
            this.IsAuthenticated = other.IsAuthenticated;

            this.Claims = new Dictionary<string, string>();
            this.UserId = userID;
        }
        #endregion

        /// <summary>
        /// Has no setter, so it can only be assigned by a constructor. The parameterless
        /// constructor leaves it null.
        /// </summary>
        public long? UserId { get; }

        public bool IsAuthenticated {
            get; protected set;
        }

        /// <summary>
        /// This is the only public way to turn IsAuthenticated on. Only subclasses can set it back
        /// to false, through the protected setter.
        /// </summary>
        public void SetAuthenticated() {
            IsAuthenticated = true;
        }

        /// <summary>
        /// The setter is public, so the dictionary made by a constructor can be replaced after
        /// construction.
        /// </summary>
        public IDictionary<string, string> Claims {
            get;
            set;
        }

        // This is not the actual UserName stored on the managed DB
        // but it is the login name of the current user.  In Genesyt
        // speak, whitin a GSW the login is equivalent to Personal.UserId
        // We are storing it here in IIdentity.Name for legacy reasons.
        public string Name {
            get;
            set;
        }
        /// <summary>
        /// The constructors that take an id or a reference do not set this, so it stays null.
        /// </summary>
        public string AuthenticationType {
            get;
            set;
        }
    }

    public class ClaimKV {
        public string Type { get; protected set; }
        public string Value { get; protected set; }

        public ClaimKV(string name, string value) {
            this.Type = name;
            this.Value = value;
        }

        public static ClaimKV From(IEnumerable<JalveTix.Security.Permission> permissions) {
            var type = JalveTix.Security.Permission.ClaimType;
            // Permissions named A and B give the value "A,B". An empty list gives "".
            var value = string.Join(",", permissions.Select(pm => pm.Name));

            return new ClaimKV(type, value);
        }

        public static ClaimKV From(IEnumerable<JalveTix.Manager.Models.Users.Rol> roles) {
            var type = JalveTix.Manager.Models.Users.Rol.ClaimType;
            // Roles are joined by Id, not by name. Roles 3 and 7 give "3,7".
            var value = string.Join(",", roles.Select(rol => rol.Id));

            return new ClaimKV(type, value);
        }

        public static ClaimKV From(IEnumerable<ServiceReference> services) {
            var type = ServiceAssignment.ClaimType;
            // Joins each service reference's Value, separated by commas.
            var value = string.Join(",", services.Select(srv => srv.Value));

            return new ClaimKV(type, value);
        }
    }
}
