namespace Evolution.Platform.Authorization
{
	/// <summary>
	/// Evaluates claims to determine if a user is authorized to manage a resource.
	/// </summary> 
	public interface IAuthorizationEvaluator
	{
		/// <summary>
		/// Determines whether a user is authorized to a managed resource with respect to the context for an operation.
		/// </summary>
		/// <param name="context">The authorization context used to evaluate if the user is authorized.</param>
		/// <returns>The authorization result.</returns>
		AuthorizationResult Evaluate(AuthorizationHandlerContext context);
	}
}
