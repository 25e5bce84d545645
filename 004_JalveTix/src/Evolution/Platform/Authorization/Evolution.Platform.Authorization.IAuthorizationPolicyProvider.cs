namespace Evolution.Platform.Authorization
{
	using System.Threading.Tasks;

	/// <summary>
	/// Used to retrieve AuthorizationPolicy from a policy name.
	/// </summary>
	public interface IAuthorizationPolicyProvider
	{
		/// <summary>
		/// Gets the AuthorizationPolicy.
		/// </summary>
		/// <param name="policyName">The name of the policy to retrieve.</param>
		/// <returns>The <see cref="AuthorizationPolicy"/>.</returns>
		Task<AuthorizationPolicy> GetPolicyAsync(string policyName);

		/// <summary>
		/// Gets the default policy used in <see cref="IAuthorizationService.AuthorizeAsync(IEvolutionPrincipal, object, IEnumerable{IAuthorizationRequirement})"/>.
		/// </summary>
		/// <returns>The default <see cref="AuthorizationPolicy"/>.</returns>
		Task<AuthorizationPolicy> GetDefaultPolicyAsync();
	}
}
