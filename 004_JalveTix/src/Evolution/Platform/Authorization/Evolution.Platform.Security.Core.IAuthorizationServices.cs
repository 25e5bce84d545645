/*
 * Bundles the authorization service together with the user identity repository.
 */
namespace Evolution.Platform.Authorization
{
    public interface IAuthorizationServices
    {
        IAuthorizationService AuthorizationService { get; }

        IUserIdentityRepository UserIdentityRepository { get; }
    }
}
