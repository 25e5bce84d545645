/*
 * Holds a sign-in reply: success flag, token and two expiry strings.
 */
namespace Evolution.Platform.Services
{
    public class SignInResponse
    {
        public bool Success;
        public string Token;
        public string ExpireTime;
        public string ExpireOn;
    }
}
