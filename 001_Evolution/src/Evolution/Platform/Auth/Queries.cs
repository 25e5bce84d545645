/*
 * Query objects that only carry the parameters of a lookup, each marked with IQuery and the type
 * its handler must return, so a query processor can pick the handler from the query's own type.
 * The constructors copy their arguments into read-only-from-outside properties, and the two
 * principal queries check their key argument before it is stored. The two abstract bases convert
 * reference types to a long once at construction but do not implement IQuery themselves.
 */
using System.Collections.Generic;

using JalveTix.Query;
using JalveTix.Types.Data.MsSql;
using Evolution.Platform.References;
using Evolution.Platform.Authorization;

namespace Evolution.Platform.Auth
{
    #region Queries

    /// <summary>
    /// The result is a sequence rather than the single USUARIO_AUTH of FindUserIdentityById, so a
    /// caller must be ready for any number of rows, including none.
    /// </summary>
    public class FindUserIdentityByLogin : IQuery<IEnumerable<USUARIO_AUTH>> 
    {
        public string UserLogin { get; protected set; }

        public FindUserIdentityByLogin(string user_login)
        {
            this.UserLogin = user_login;
        }
    }

    public class FindUserIdentityById : IQuery<USUARIO_AUTH>
    {
        public long UserId { get; protected set; }

        public FindUserIdentityById(long id)
        {
            this.UserId = id;
        }
    }

    public class GetStakeholderRoles : IQuery<IEnumerable<string>>
    {
        public long UserId { get; protected set; }

        public GetStakeholderRoles(long user_id)
        {
            this.UserId = user_id;
        }
    }

    public class GetGroupRoles : IQuery<IEnumerable<string>>
    {
        public long UserGroupId { get; protected set; }

        public GetGroupRoles(long user_id)
        {
            this.UserGroupId = user_id;
        }
    }

    public class GetUserGroups : IQuery<IEnumerable<long>>
    {
        public long UserId { get; protected set; }

        public GetUserGroups(long user_id)
        {
            this.UserId = user_id;
        }
    }

    public abstract class FromUserIdQuery
    {
        public long UserId { get; protected set; }

        /// <summary>
        /// AsLong is called here, so a null reference throws NullReferenceException during
        /// construction rather than later in a handler.
        /// </summary>
        public FromUserIdQuery(UserReference userId)
        {
            UserId = userId.AsLong();
        }
    }

    public abstract class FromGroupIdQuery
    {
        public long GroupId { get; protected set; }

        public FromGroupIdQuery(UserGroupReference groupId)
        {
            GroupId = groupId.AsLong();
        }
    }

    public class GetUserPrincipal : IQuery<IEvolutionPrincipal>
    {
        public EvolutionIdentity Identity { get; protected set; }

        public long UserId { get; protected set; }

        public string Password { get; protected set; }

        public GetUserPrincipal(EvolutionIdentity identity, string password = null)
        {
            // Precondition: the identity must already carry a user id, which is unwrapped into
            // UserId so handlers never deal with the nullable; a null identity fails on this check
            // with NullReferenceException.
            if (!identity.UserId.HasValue)
            {
                throw new KeyNotFoundException("userId s null. GetUserPrincipal needs a UserId value");
            }

            this.UserId = identity.UserId.Value;
            this.Identity = identity;
            this.Password = password;
        }
    }

    public class GetUserPrincipalByUserName : IQuery<IEvolutionPrincipal>
    {
        public string UserName { get; protected set; }

        public string Password { get; protected set; }

        public GetUserPrincipalByUserName(string userName, string password = null)
        {
            // IsNullOrEmpty rejects null and empty strings only, so a name of spaces is accepted;
            // the password defaults to null when omitted.
            if (string.IsNullOrEmpty(userName))
            {
                throw new KeyNotFoundException("userName is empty. GetUserPrincipalByUserName needs a UserName value");
            }

            this.UserName = userName;
            this.Password = password;
        }
    }

    #endregion Queries
}
