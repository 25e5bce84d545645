namespace Evolution.Platform.Authorization
{
	using System.Collections.Generic;

	/// <summary>
	/// Provides a factory method for creating an AuthorizationHandlerContext.
	/// </summary>
	public interface IAuthorizationHandlerContextFactory
	{
		/// <summary>
		/// Creates the context to be passed to the AuthorizationHandlers.
		/// </summary>
		/// <param name="requirements">The requirements that need to be evaluated.</param>
		/// <param name="user">The IEvolutionPrincipal to evaluate the requirements against.</param>
		/// <param name="resource">An optional resoruce to be evaluated against the requirements.</param>
		/// <returns>An AuthorizationHanlderContext instance.</returns>
		AuthorizationHandlerContext CreateContext(IEnumerable<IAuthorizationRequirement> requirements, IEvolutionPrincipal user, object resource);
	}
}
