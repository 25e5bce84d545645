namespace Evolution.Platform.Authorization
{
    using JalveTix.Manager.Models.Users;
    using JalveTix.Security;
    using System.Threading.Tasks;

    /// <summary>
    /// Two GetUserPrincipal overloads: one takes a user reference, one a login string.
    /// AuthenticateUserPrincipal also checks the password. Each returns a principal task.
    /// </summary>
    public interface IUserIdentityRepository
    {
		/// <summary>
		/// Gets the IEvolutionPrincipal associated with the specified userReference.
		/// </summary>
		/// <param name="userReference">The userReference of the user to retrieve. </param>
		/// <returns>A Task returning the User associated with the specified userReference.</returns>
		Task<IEvolutionPrincipal> GetUserPrincipal(Evolution.Platform.References.UserReference user);
		
		/// <summary>
		/// Gets the IEvolutionPrinipal with the specified login.
		/// </summary>
		/// <param name="userLogin">The login of the user to retrieve.</param>
		/// <returns>A Task returning the IEvolutionPrinipal with the specified login.</returns>
		Task<IEvolutionPrincipal> GetUserPrincipal(string userLogin);

        /// <summary>
        /// Authenticate user
        /// </summary>
        /// <param name="userLogin">The login of the user to authenticate.</param>
        /// <param name="password">The password of the user to authenticate.</param>
        Task<IEvolutionPrincipal> AuthenticateUserPrincipal(string userLogin, string password);
    }
}
