namespace Evolution.Platform.Authorization
{
    /// <summary>
    /// Marker of an authorization requirement.
    /// </summary>
    public interface IAuthorizationRequirement
    {
    }
}
