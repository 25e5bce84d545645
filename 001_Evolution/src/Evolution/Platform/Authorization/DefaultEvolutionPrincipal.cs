/*
 * Builds the principal the platform authorizes with: an identity plus role, permission and
 * assigned-service lists, stamped with the UTC time of creation. Each constructor fills the same
 * members from a different source: nothing, another principal, explicit lists, the claims
 * dictionary of an identity, or a ClaimsPrincipal plus a user id. Role and service lists read from
 * claims come from EvolutionIdentityExtensions, which resolves role ids through RoleProvider. Only
 * the identity constructor also derives Permissions, by filtering all known permissions against
 * the roles.
 */
namespace Evolution.Platform.Authorization
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Claims;
    using System.Security.Principal;

    using JalveTix.Manager.Models.Users;
    using JalveTix.Security;
    using Evolution.Platform.References;

    public class DefaultEvolutionPrincipal : IEvolutionPrincipal
    {
        #region Implementation of IPrincipal

        /// <summary>
        /// The default, identity and ClaimsPrincipal constructors point Identity and
        /// EvolutionIdentity at one object. The copy constructor takes both from the other
        /// principal. The list constructor ends with Identity as a second EvolutionIdentity built
        /// from the first.
        /// </summary>
        public IIdentity Identity { get; set; }
        public EvolutionIdentity EvolutionIdentity { get; set; }

        public IList<Permission> Permissions { get; set; }

        public IList<Rol> Roles { get; set; }

        public bool IsInRole(string role)
        {
            // Compares the given name with each role's Id, ignoring case, so "Admin" matches a
            // role with Id "admin". With no roles the result is false.
            var match = this.Roles.Any(rol => string.Equals(rol.Id, role, StringComparison.OrdinalIgnoreCase));
            return match;
        }

        #endregion

        #region Implementation of IServiceKeeper

        public IList<ServiceReference> AssignedServices { get; set; }

        #endregion

        #region Implementation of ITimestamped<Object<DefaultEvolutionPrincipal>>

        /// <summary>
        /// Date-Time value used to compute the ExpirationDateUTC member in the case
        /// of LIVE-TIME serialization of an instance of this class.
        /// </summary>
        public DateTime? TimestampUTC { get; protected set; }

        #endregion

        #region Cobertura Checked

        public DefaultEvolutionPrincipal()
        {
            this.EvolutionIdentity = new EvolutionIdentity();
            this.Identity = this.EvolutionIdentity;
            this.TimestampUTC = DateTime.UtcNow;

            this.Permissions = new List<Permission>();
            this.Roles = new List<Rol>();
            this.AssignedServices = new List<ServiceReference>();
        }

        /// <summary>
        /// The lists are new List objects, so adding or removing items on one principal leaves the
        /// other's lists alone. The items, both identities and the timestamp are taken over, so the
        /// copy keeps the other's expiration base.
        /// </summary>
        public DefaultEvolutionPrincipal(IEvolutionPrincipal other)
        {
            this.Identity = other.Identity;
            this.EvolutionIdentity = other.EvolutionIdentity;
            this.TimestampUTC = other.TimestampUTC;
            this.Permissions = new List<Permission>(other.Permissions);
            this.Roles = new List<Rol>(other.Roles);
            this.AssignedServices = new List<ServiceReference>(other.AssignedServices);
        }

        public DefaultEvolutionPrincipal(EvolutionIdentity identity, 
            IEnumerable<Permission> permissions, 
            IEnumerable<Rol> roles, 
            IEnumerable<ServiceReference> services)
        {
            this.Identity = identity;
            this.EvolutionIdentity = identity;
            this.TimestampUTC = DateTime.UtcNow;

            this.Permissions = new List<Permission>(permissions);
            this.Roles = new List<Rol>(roles);
            this.AssignedServices = new List<ServiceReference>(services);

            // The roles claim is built from the roles argument and the services claim from the
            // copied list. Both are written into the caller's identity object, which
            // EvolutionIdentity still refers to.
            var claims = new List<ClaimKV>();
            claims.Add(ClaimKV.From(roles));
            claims.Add(ClaimKV.From(this.AssignedServices.AsEnumerable()));

            foreach (var claim in claims)
            {
                // Claims is a dictionary here; a claim type already present, for example when one
                // identity is used twice, is replaced.
                this.EvolutionIdentity.Claims[claim.Type] = claim.Value;
            }
            // This runs after the claims loop, so the identity built here comes from one that
            // already holds the roles and services claims.
            this.Identity = new EvolutionIdentity(identity);
        }

        public DefaultEvolutionPrincipal(EvolutionIdentity identity)
        {
            this.TimestampUTC = DateTime.UtcNow;
            this.Identity = identity;
            this.EvolutionIdentity = identity;

            Permissions = new List<Permission>();
            Roles = new List<Rol>();
            AssignedServices = new List<ServiceReference>();

            // Replaces the empty list set just above with the roles read from the claims
            // dictionary. Roles must be set before Permissions, since a permission is kept only
            // when IsPermissionEnabledByRols accepts this role list.
            Roles = EvolutionIdentityExtensions.GetRolesFromClaims(EvolutionIdentity.Claims);

            //  Get and store the Permission list in the DefaultEvolutionPrincipal
            Permissions = Permission
                .GetAllPermissions()
                .Where(perm => perm.IsPermissionEnabledByRols(Roles))
                .ToList();

            // Services come from the same claims dictionary, split on ',' or ';' with no lookup,
            // so each piece becomes a ServiceReference.
            AssignedServices = EvolutionIdentityExtensions.GetServicesFromClaims(identity.Claims);
        }

        public DefaultEvolutionPrincipal(ClaimsPrincipal principal, long userId)
        {
            this.TimestampUTC = DateTime.UtcNow;
            this.EvolutionIdentity = new EvolutionIdentity(principal.Identity, userId);
            this.Identity = this.EvolutionIdentity;

            Permissions = new List<Permission>();
            Roles = new List<Rol>();
            AssignedServices = new List<ServiceReference>();

            // Gathers both role claim types: v1 "evolution.rol", whose values are split on ',' or
            // ';', and v2 "evolution.roles", taken whole. Permissions stays empty in this
            // constructor.
            Roles = EvolutionIdentityExtensions.GetRolesFromClaims(principal
                .FindAll(c =>c.Type == "evolution.rol" || c.Type == "evolution.roles"));

            // Likewise both service claim types, v1 ("evolution.serviceassignement") and v2 ("evolution.services").
            AssignedServices = EvolutionIdentityExtensions.GetServicesFromClaims(principal
                .FindAll(c => c.Type == Evolution.Platform.References.ServiceAssignment.ClaimType || c.Type == "evolution.services"));
        }

        #endregion
    }
}
