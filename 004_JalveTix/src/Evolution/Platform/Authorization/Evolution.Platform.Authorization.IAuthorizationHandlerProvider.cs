namespace Evolution.Platform.Authorization
{
	using System.Collections.Generic;
	using System.Threading.Tasks;

	/// <summary>
	/// Used to get a collection of IAuthorizationHandler's. 
	/// </summary>
	public interface IAuthorizationHandlerProvider
	{
		/// <summary>
		/// Get the IAuthorizationHandler's.
		/// </summary>
		/// <param name="context">The <see cref="AuthorizationHandlerContext"/> to retrieve the handlers based on the
		/// PendingRequirements property.</param>
		/// <returns>An enumerable collection of <see cref="IAuthorizationHandler"/>.</returns>
		Task<IEnumerable<IAuthorizationHandler>> GetHandlersAsync(AuthorizationHandlerContext context);
	}
}
