/*
 * Server contract through which a client logs in to the backplane hub.
 */
namespace Evolution.Hubs.Backplane
{
    public interface IBackplaneHub
    {
        LoginResponse Login(LoginRequest request);
    }
}
