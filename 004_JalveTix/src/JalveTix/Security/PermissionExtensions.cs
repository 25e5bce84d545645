/*
 * Adds extension methods that link Permission objects to roles and claims. AsClaim wraps a
 * permission name in a ClaimKV under the permission claim type. The IsPermissionEnabledByRols
 * overloads test whether a role, or any of several roles, appears in the permission's role list,
 * and a string overload first resolves the permission by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Evolution.Platform.Authorization;
using JalveTix.Manager.Models.Users;

namespace JalveTix.Security {
  public static class PermissionExtensions {
    public static ClaimKV AsClaim(this Permission permission) {
      return new ClaimKV(Permission.ClaimType, permission.Name);
    }

    public static bool IsPermissionEnabledByRols(this Permission permission, Rol user_rol) {
      // Relies on Contains, so the match uses Rol's equality.
      return permission.Roles.Contains(user_rol);
    }

    /// <summary>
    /// Looks the permission up by name first and returns false when no permission has that name,
    /// instead of throwing.
    /// </summary>
    public static bool IsPermissionEnabledByRols(this Rol user_rol, string permission) {
      var p = Permission.GetPermissionByName(permission);
      if (p == null) return false;
      return IsPermissionEnabledByRols(p, user_rol);
    }

    /// <summary>
    /// Returns true as soon as one role matches and false for an empty role list; a null list
    /// throws ArgumentNullException from Any.
    /// </summary>
    public static bool IsPermissionEnabledByRols(this Permission permission, IEnumerable<Rol> user_rols) {
      return user_rols.Any(rol => IsPermissionEnabledByRols(permission, rol));
    }
  }
}
