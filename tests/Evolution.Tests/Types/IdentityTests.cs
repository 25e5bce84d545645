/*
 * Checks the identity and claim types: token requests built per grant type and their secret-hiding
 * text, identity copies, comma-joined claim values, and references that compare by text but read
 * as numbers. A change to a claim type string or to a text format fails here first.
 */
using System.Security.Principal;
using Evolution.Platform.Authentication;
using Evolution.Platform.Authorization;
using Evolution.Platform.References;
using JalveTix.Manager.Models.Users;
using JalveTix.Security;
using Xunit;

namespace Evolution.Tests.Types
{
    public class IdentityTests
    {
        [Fact]
        public void TokenEntry_password_grant_carries_the_login_and_hides_secrets_in_text()
        {
            var entry = TokenEntry.FromUserNameAndPassword("ann", "s3cret", "web");

            Assert.Equal(("password", "ann", "s3cret", "web"), (entry.grant_type, entry.username, entry.password, entry.client_id));
            // ToString is the text that may end up in logs, so a set password shows only as
            // present and unset fields show as empty.
            var text = entry.ToString();
            Assert.DoesNotContain("s3cret", text);
            Assert.Contains("password: (present, not-shown)", text);
            Assert.Contains("client_secret: empty", text);
            Assert.Contains("refresh_token: empty", text);
        }

        [Fact]
        public void TokenEntry_other_grants_fill_their_own_fields()
        {
            var client = TokenEntry.FromClientCredentials("svc", "k3y");
            Assert.Equal(("client_credentials", "svc", "k3y"), (client.grant_type, client.client_id, client.client_secret));
            Assert.DoesNotContain("k3y", client.ToString());

            var refresh = TokenEntry.FromRefreshToken("r-1", "web");
            Assert.Equal(("refresh_token", "r-1", "web"), (refresh.grant_type, refresh.refresh_token, refresh.client_id));
            // A refresh grant leaves the password null, not empty.
            Assert.Null(refresh.password);
        }

        [Fact]
        public void EvolutionIdentity_takes_the_user_id_and_copies_claims_apart()
        {
            // The reference is built from the text "42", yet UserId.Value equals 42L, so the
            // identity reads the id as a number.
            var identity = new EvolutionIdentity(new UserReference("42"), "ann");
            identity.Claims.Add(Permission.ClaimType, "p1");
            identity.SetAuthenticated();

            // The original still holds "p1" after the copy's claim changes, so the copy gets its
            // own claims collection.
            var copy = new EvolutionIdentity(identity);
            copy.Claims[Permission.ClaimType] = "p2";

            Assert.Equal((42L, "ann", true), (copy.UserId.Value, copy.Name, copy.IsAuthenticated));
            Assert.Equal("p1", identity.Claims[Permission.ClaimType]);

            // A GenericIdentity with a non-empty name is authenticated. The wrapper keeps that
            // flag, the name and the authentication type, takes the given id 7 and copies no
            // claims.
            var fromOther = new EvolutionIdentity(new GenericIdentity("bob", "token"), 7);
            Assert.Equal((7L, "bob", "token", true), (fromOther.UserId.Value, fromOther.Name, fromOther.AuthenticationType, fromOther.IsAuthenticated));
            Assert.Empty(fromOther.Claims);
        }

        [Fact]
        public void ClaimKV_joins_roles_permissions_and_services_under_their_claim_types()
        {
            // Role ids are lowercased and joined by commas in input order, so "Admin" and "sup"
            // give "admin,sup".
            var roles = ClaimKV.From(new[] { new Rol { Id = "Admin" }, new Rol { Id = "sup" } });
            var permissions = ClaimKV.From(new[] { new Permission { Name = "a" }, new Permission { Name = "b" } });
            var services = ClaimKV.From(new[] { new ServiceReference(3), new ServiceReference("7") });

            Assert.Equal(("evolution.rol", "admin,sup"), (roles.Type, roles.Value));
            Assert.Equal(("evolution.permission", "a,b"), (permissions.Type, permissions.Value));
            Assert.Equal(("evolution.serviceassignement", "3,7"), (services.Type, services.Value));
            // No items give an empty value, not null.
            Assert.Equal("", ClaimKV.From(new ServiceReference[0]).Value);
        }

        [Fact]
        public void References_compare_by_text_and_read_as_long()
        {
            // Equality and hash go by the reference text, so 7 and "7" act as the same key.
            Assert.True(new ServiceReference(7) == new ServiceReference("7"));
            Assert.False(new ServiceReference(7) == null);
            Assert.True((ServiceReference)null == null);
            Assert.Equal(new ServiceReference(7).GetHashCode(), new ServiceReference("7").GetHashCode());
            Assert.Equal(7L, new ServiceReference("7").AsLong());
            // Non-numeric text is accepted when the reference is built and fails only when it is
            // read as a number.
            Assert.Throws<System.FormatException>(() => new ServiceReference("x").AsLong());

            var user = new ServiceAssignment(new UserReference(42), new ServiceReference(3));
            var group = new ServiceAssignment(new UserGroupReference("9"), new ServiceReference(3));
            // The assignee may be a user or a group reference, and the claim value is the service
            // id.
            Assert.Equal(("42", "9", "3"), (user.AssigneeRef.Value, group.AssigneeRef.Value, ServiceAssignment.ClaimValue(user)));
            Assert.Equal("42", new GroupIdentity(42, "ops", false).Id.Value);
        }
    }
}
