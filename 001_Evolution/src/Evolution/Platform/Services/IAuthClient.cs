/*
 * Client that returns a token string for a UserNameAndPassword, either reset or current.
 */
using Evolution.Platform.Authentication;

namespace Evolution.Platform.Services
{
    public interface IAuthClient
    {
        string ResetToken(UserNameAndPassword user);
        string GetCurrentToken(UserNameAndPassword user);
    }
}
