namespace Evolution.Platform.Authorization
{
    using System.Collections.Generic;

    /// <summary>
    /// What the authorization handlers evaluate: the requirements, the user and the optional resource
    /// (as made by IAuthorizationHandlerContextFactory.CreateContext).
    /// </summary>
    public class AuthorizationHandlerContext
    {
        public IEnumerable<IAuthorizationRequirement> Requirements { get; }
        public IEvolutionPrincipal User { get; }
        public object Resource { get; }

        public AuthorizationHandlerContext(IEnumerable<IAuthorizationRequirement> requirements, IEvolutionPrincipal user, object resource)
        {
            Requirements = requirements;
            User = user;
            Resource = resource;
        }
    }
}
