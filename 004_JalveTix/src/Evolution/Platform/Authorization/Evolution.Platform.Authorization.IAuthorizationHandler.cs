namespace Evolution.Platform.Authorization
{
	using System.Threading.Tasks;

	/// <summary>
	/// An handler used to determine if a user is authroized to manage a resource.
	/// </summary>
	public interface IAuthorizationHandler
	{
		/// <summary>
		/// Determines whether a claim is authorized to manage a resource.
		/// </summary>
		/// <param name="context">The authoriation context containg the authorizado claim, the managed resource and the operation.</param>
		/// <returns>A Task returning a value indicating whether the operation is authorized.</returns>
		Task HandleAsync(AuthorizationHandlerContext context);
	}
}
