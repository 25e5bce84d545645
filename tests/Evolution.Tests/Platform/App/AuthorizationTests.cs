/*
 * Tests how a principal gets its roles, permissions and assigned services. It covers parsing role
 * ids from claim dictionaries and Claim sequences, writing roles and services back as claims,
 * rebuilding a principal from those claims, and reading role claims under both "evolution.rol" and
 * "evolution.roles". One test loads the types and platform assemblies into a separate, collectible
 * load context. That way the principal is built where the static role data has not yet been
 * initialized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Security.Claims;
using Evolution.Platform.Authorization;
using Evolution.Platform.References;
using JalveTix.Manager.Models.Users;
using JalveTix.Security;
using Xunit;

namespace Evolution.Tests.Platform.App
{
    public class AuthorizationTests
    {
        // Looked up by id, not through BuiltInRol's fields: RoleProvider alone must know the built-in roles.
        static readonly Rol Admin = RoleProvider.Get("builtinrol_admin");
        /// <summary>
        /// Tests compare role ids; an upper-case "SUPERVISAR_ALL" in a claim is expected to resolve
        /// to this role.
        /// </summary>
        static readonly Rol Supervisor = RoleProvider.Get("supervisar_all");

        /// <summary>Loads the contracts and the platform anew, with statics that nothing has touched yet.</summary>
        class FreshContext : AssemblyLoadContext
        {
            /// <summary>
            /// Passing true makes the context collectible, so Unload can release it at the end of
            /// the test.
            /// </summary>
            public FreshContext() : base(true) { }
            /// <summary>
            /// Only the two named assemblies are loaded from the test output folder into this
            /// context. Returning null for every other name leaves those assemblies to the default
            /// context.
            /// </summary>
            protected override Assembly Load(AssemblyName name) => name.Name == "Evolution.Types" || name.Name == "Evolution.Platform"
                ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
        }

        [Fact]
        public void The_first_principal_of_a_process_gets_the_built_in_roles_of_its_claim_and_their_permissions()
        {
            var context = new FreshContext();
            var types = context.LoadFromAssemblyName(new AssemblyName("Evolution.Types"));
            var platform = context.LoadFromAssemblyName(new AssemblyName("Evolution.Platform"));
            // The identity is created through reflection and dynamic from the freshly loaded
            // assembly. The compile-time EvolutionIdentity type comes from the default context and
            // would not match the platform types loaded here.
            dynamic identity = Activator.CreateInstance(types.GetType(typeof(EvolutionIdentity).FullName), 42L, "ana");
            // Two role ids, separated by a semicolon, go in the "evolution.rol" claim.
            identity.Claims["evolution.rol"] = "builtinrol_admin;reporting_all";

            dynamic principal = Activator.CreateInstance(platform.GetType(typeof(DefaultEvolutionPrincipal).FullName), (object)identity);

            // Two roles, membership in the non-admin role and a non-empty permission set show that
            // the roles were resolved and their permissions collected, even with untouched
            // statics.
            Assert.Equal(2, (int)principal.Roles.Count);
            Assert.True((bool)principal.IsInRole("reporting_all"));
            Assert.NotEqual(0, (int)principal.Permissions.Count);
            context.Unload();
        }

        /// <summary>
        /// Projects roles to their ids so that both order and membership can be compared.
        /// </summary>
        static string[] Ids(IEnumerable<Rol> roles) { return roles.Select(r => r.Id).ToArray(); }

        [Fact]
        public void Roles_from_claims_keep_the_known_ids_and_drop_unknown_or_empty_ones()
        {
            // Here the separator is a comma. The list holds an unknown id, an empty entry and an
            // upper-case id; only admin and supervisor come back, in claim order.
            var dictionary = new Dictionary<string, string> { { Rol.ClaimType, "builtinrol_admin,no_such_role,,SUPERVISAR_ALL" } };
            // The claims mix both claim names and semicolon separation, and include an empty
            // value; the same two roles must come out.
            var claims = new[]
            {
                new Claim("evolution.rol", "no_such_role;builtinrol_admin"),
                new Claim("evolution.roles", "supervisar_all"),
                new Claim("evolution.roles", ""),
            };

            Assert.Equal(new[] { Admin.Id, Supervisor.Id }, Ids(dictionary.GetRolesFromClaims()));
            Assert.Equal(new[] { Admin.Id, Supervisor.Id }, Ids(claims.GetRolesFromClaims()));
        }

        [Fact]
        public void Principal_writes_role_and_service_claims_that_a_principal_rebuilt_from_them_reads_back()
        {
            var identity = new EvolutionIdentity(42, "ana");
            var services = new[] { new ServiceReference(5), new ServiceReference(6) };
            // Only permissions that the admin role alone enables are passed in.
            var permissions = Permission.GetAllPermissions().Where(p => p.IsPermissionEnabledByRols(new[] { Admin })).ToList();

            var principal = new DefaultEvolutionPrincipal(identity, permissions, new[] { Admin, Supervisor }, services);
            // The second principal gets only the admin role. The assertion on the original
            // identity's role claim reads builtinrol_admin, while the first principal's identity
            // carries both roles.
            var again = new DefaultEvolutionPrincipal(identity, permissions, new[] { Admin }, services);

            var copied = Assert.IsType<EvolutionIdentity>(principal.Identity);
            // Roles are written comma-separated in the order given, and services as their numbers,
            // "5,6".
            Assert.Equal("builtinrol_admin,supervisar_all", copied.Claims[Rol.ClaimType]);
            Assert.Equal("5,6", copied.Claims[ServiceAssignment.ClaimType]);
            // IsInRole matches ids regardless of case and is false for a role the principal was
            // not given.
            Assert.True(principal.IsInRole("BUILTINROL_ADMIN"));
            Assert.False(principal.IsInRole("reporting_all"));
            Assert.Equal("builtinrol_admin", identity.Claims[Rol.ClaimType]);

            // Rebuilding from the copied identity's claims alone recovers the roles, the
            // permissions they enable and the assigned services.
            var rebuilt = new DefaultEvolutionPrincipal(copied);
            Assert.Equal(new[] { Admin.Id, Supervisor.Id }, Ids(rebuilt.Roles));
            Assert.Contains(rebuilt.Permissions, p => p.Name == "menu_admin_view");
            Assert.Equal(new[] { "5", "6" }, rebuilt.AssignedServices.Select(s => s.Value));
        }

        [Fact]
        public void Principal_from_a_claims_principal_reads_both_claim_versions()
        {
            // Roles and services each appear under two claim names. The principal must merge them,
            // giving both roles and the services 7, 8 and 9 in claim order.
            var claims = new ClaimsPrincipal(new ClaimsIdentity(new[]
            {
                new Claim("evolution.rol", "builtinrol_admin"),
                new Claim("evolution.roles", "supervisar_all"),
                new Claim(ServiceAssignment.ClaimType, "7,8"),
                new Claim("evolution.services", "9"),
            }, "test"));

            // The user id is passed separately and ends up on EvolutionIdentity.UserId.
            var principal = new DefaultEvolutionPrincipal(claims, 42);

            Assert.Equal(new[] { Admin.Id, Supervisor.Id }, Ids(principal.Roles));
            Assert.Equal(new[] { "7", "8", "9" }, principal.AssignedServices.Select(s => s.Value));
            Assert.Equal(42, principal.EvolutionIdentity.UserId);
        }
    }
}
