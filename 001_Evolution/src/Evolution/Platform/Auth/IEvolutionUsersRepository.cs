using System.Collections.Generic;
using JalveTix.Types.Users;

namespace Evolution.Platform.Auth
{
    /// <summary>
    /// Looks users up with their roles: by login (more than one identity may match) or by id.
    /// </summary>
    public interface IEvolutionUsersRepository
    {
        IList<IEvolutionUserIdentity> TryGetUser(string user_login);

        IEvolutionUserIdentity TryGetUser(long user_id);
    }
}
