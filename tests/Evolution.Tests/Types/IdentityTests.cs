using Evolution.Platform.Authentication;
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
            Assert.Null(refresh.password);
        }
    }
}
