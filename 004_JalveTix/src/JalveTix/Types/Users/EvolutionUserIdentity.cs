/*
 * Defines a serializable user identity. The base class holds a string Id, Login, PasswordHash and
 * UserState, and the derived class adds lists of role names and EvolutionUserGroup entries. Each
 * class has a constructor that turns a numeric user id into the string Id.
 */
using System;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace JalveTix.Types.Users
{
    [Serializable]
    public class EvolutionUserIdentityBase : IEvolutionUserIdentityBase
    {
        // EvolutionUserIdentityBase implementation
        public string Id { get; set; } // type-weak "user id"

        // EvolutionUserIdentityBase implementation
        public string Login { get; set; } // string 'login' (Evolution's login can change at runtime)

        // EvolutionUserIdentityBase implementation
        public string PasswordHash { get; set; } // password hash string (stored in DB)

        // EvolutionUserIdentityBase implementation
        public EvolutionUserState UserState { get; set; }

        public EvolutionUserIdentityBase() { }
        /// <summary>
        /// Converts user_id to a decimal string, so 42 becomes "42". UserState is not assigned and
        /// keeps its default.
        /// </summary>
        public EvolutionUserIdentityBase(long user_id, string login, string password_hash)
            : this()
        {
            this.Id = user_id.ToString();
            this.Login = login;
            PasswordHash = password_hash;
        }

        /// <summary>
        /// Formats Login, Id and UserState into one bracketed line prefixed with the class name.
        /// </summary>
        public string ToString()
        {
            return string.Format("EvolutionUserIdentityBase[Login:{0}, Id:{1}, state: {2}]", Login, Id, UserState.ToString());
        }
    }

    [Serializable]
    public class EvolutionUserIdentity : EvolutionUserIdentityBase, IEvolutionUserIdentity
    {
        //List with user's roles

        public List<string> Roles { get; protected set; }
        //List with user's groups

        public List<EvolutionUserGroup> Groups { get; protected set; }
        #region construction 

        /// <summary>
        /// Roles and Groups start as empty lists, not null. Their setters are protected, so only
        /// this class or a subclass can swap the lists, though any caller can change their
        /// contents.
        /// </summary>
        public EvolutionUserIdentity()
        {
            Roles = new List<string>();
            Groups = new List<EvolutionUserGroup>();
        }

        /// <summary>
        /// Chaining to this() creates the empty lists first. The three assignments then repeat the
        /// base class's own work instead of calling its three-argument constructor.
        /// </summary>
        public EvolutionUserIdentity(long user_id, string login, string password_hash) : this()
        {
            this.Id = user_id.ToString();
            this.Login = login;
            PasswordHash = password_hash;
        }

        /// <summary>
        /// Uses the same format as the base class but with the EvolutionUserIdentity prefix.
        /// </summary>
        public string ToString()
        {
            return string.Format("EvolutionUserIdentity[Login:{0}, Id:{1}, state: {2}]", Login, Id, UserState.ToString());
        }
        #endregion

    }

    
}
