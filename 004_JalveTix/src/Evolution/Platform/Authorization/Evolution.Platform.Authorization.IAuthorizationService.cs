namespace Evolution.Platform.Authorization
{
	using System.Collections.Generic;
	using System.Threading.Tasks;

	/// <summary>
	/// Two overloads: explicit requirements, or a named policy resolved through
	/// IAuthorizationPolicyProvider. Both return a result object, not a plain flag, despite the
	/// summaries.
	/// </summary>
	public interface IAuthorizationService
	{
		/// <summary>
		/// Checks if a IEvolutionPrincipal has access to a resource.
		/// </summary>
		/// <param name="user">The user represented by its IEvolutionPrincipal.</param>
		/// <param name="resource">The resource the user wants to access.</param>
		/// <param name="requirements">The requirements that need to be fullfilled for access to be granted.</param>
		/// <returns>A flag indicating whether authorization has succeded.</returns>
		Task<AuthorizationResult> AuthorizeAsync(IEvolutionPrincipal user, object resource, IEnumerable<IAuthorizationRequirement> requirements);

		/// <summary>
		/// Checks if a IEvolutionPrincipal has access to a resource.
		/// </summary>
		/// <param name="user">The user represented by its IEvolutionPrincipal.</param>
		/// <param name="resource">The resource the user wants to access.</param>
		/// <param name="policyName">The name of the policy to check against a specific resource.</param>
		/// <returns>A flag indicating whether authorization has succeded.</returns>
		Task<AuthorizationResult> AuthorizeAsync(IEvolutionPrincipal user, object resource, string policyName);
	}
}
