/*
 * Declares the authorization contract. Small interfaces expose the user, service or campaign id
 * that a request targets, and ISecurity checks a requester's permissions against them. Checks come
 * in two forms: HasPermission returns a Boolean, and the EnsurePermissionOrThrow guards throw
 * instead of returning. The guards accept either a numeric requester id or a Meta principal.
 * Permissions are passed as params arrays, so one call can name several.
 */
using JalveTix.Types.Admin.Commands;
using JalveTix.Manager.Models.Users;
using JalveTix.Security;
using System;
using System.Collections.Generic;

namespace JalveTix.Types.Admin.Security
{
    public interface IHaveServiceId
    {
        Int64 ServiceId { get; }
    }
    public interface IHaveUserId
    {
        Int64 UserId { get; }
    }

    public interface IHaveCampaignId
    {
        Int64 CampaignId { get; }
    }

    /// <summary>
    /// Header interface to abstract the sercurity logic
    /// </summary>
    public interface ISecurity
    {
        IEnumerable<Rol> GetRoles(Int64 RequesterUserId);

        /// <summary>
        /// Maps a user name to the Int64 id that the other members take as RequesterUserId.
        /// </summary>
        Int64 GetIdUser(String UserName);

        Boolean HasPermission(Int64 RequesterUserId, IHaveUserId haveuserId, params Permission[] permission);
        Boolean HasPermission(Int64 RequesterUserId, IHaveServiceId haveServiceId, params Permission[] permission);
        Boolean HasPermission(Int64 RequesterUserId, IHaveCampaignId haveCampaignId, params Permission[] permission);
        /// <summary>
        /// This overload has no target object, so it checks only the requester's permissions.
        /// </summary>
        Boolean HasPermission(Int64 RequesterUserId, params Permission[] permission);

        void EnsurePermissionOrThrow(Meta principal, params Permission[] permission);
        void EnsurePermissionOrThrow(Meta principal, IHaveServiceId haveServiceId, params Permission[] permission);
        void EnsurePermissionOrThrow(Meta principal, IHaveUserId haveServiceId, params Permission[] permission);

        void EnsurePermissionOrThrow(Int64 RequesterUserId, IHaveUserId haveUserId, params Permission[] permission);
        void EnsurePermissionOrThrow(Int64 RequesterUserId, IHaveCampaignId haveCampaignId, params Permission[] permission);
        void EnsurePermissionOrThrow(Int64 RequesterUserId, IHaveServiceId haveServiceId, params Permission[] permission);
        void EnsurePermissionOrThrow(Int64 RequesterUserId, params Permission[] permission);

        /// <summary>
        /// Takes the same three target kinds as the Int64 guards, under a separate ByOpportunity
        /// name.
        /// </summary>
        void EnsurePermissionOrThrowByOpportunity(Int64 RequesterUserId, IHaveUserId haveuserId, params Permission[] permission);
        void EnsurePermissionOrThrowByOpportunity(Int64 RequesterUserId, IHaveServiceId haveServiceId, params Permission[] permission);
        void EnsurePermissionOrThrowByOpportunity(Int64 RequesterUserId, IHaveCampaignId haveCampaignId, params Permission[] permission);
    }
}
