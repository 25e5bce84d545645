using JalveTix.Types.Users;
using System;
using System.Collections.Generic;

namespace JalveTix.Types.Users
{
    /// <summary>
    /// DTO per Evolution Identity que no serà cap entitat de ORM ni res per defecte. Implementarem el contracte pels nostres clients
    /// </summary>
    public interface IEvolutionUserIdentity : IEvolutionUserIdentityBase
    {
        /// <summary>
        /// Roles and Groups are read-only references; callers change the lists in place rather than
        /// replacing them.
        /// </summary>
        List<String> Roles { get; }
        List<EvolutionUserGroup> Groups { get; }
    }

    /// <summary>
    /// Value 2 is unused, so Deleted is 3.
    /// </summary>
    [Serializable]
    public enum EvolutionUserState
    {
        E_UserState_Disabled = 0,
        E_UserState_Active = 1,
        E_UserState_Deleted = 3,
    }

    public interface IEvolutionUserIdentityBase
    {
        String Id { get; set; }
        String Login { get; set; }
        String PasswordHash { get; set; }
        EvolutionUserState UserState { get; set; }
    }
}
