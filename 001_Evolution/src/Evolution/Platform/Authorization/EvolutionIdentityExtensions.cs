/*
 * Reads role and service lists out of claims, given either as a claims dictionary or as a Claim
 * sequence. The dictionary overloads take the entry whose key equals the claim type and split its
 * value on ',' or ';'. The Claim overloads merge two formats: version 1 claims whose values are
 * such separated lists, and version 2 claims holding one id each. The private helpers deduplicate
 * ids within each version. Role ids are resolved through RoleProvider.TryGet and dropped when not
 * found; service ids become ServiceReference objects without any lookup.
 */
namespace Evolution.Platform.Authorization
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Claims;

    using Evolution.Platform.References;

    using JalveTix.Manager.Models.Users;

    public static class EvolutionIdentityExtensions
    {
        /// <summary>
        /// Uses ordinal key comparison and splits on ',' or ';'. Empty pieces and unknown ids are
        /// dropped because RoleProvider.TryGet finds nothing for them. Duplicates are kept.
        /// </summary>
        public static IList<Rol> GetRolesFromClaims(this IDictionary<string, string> claims)
        {
            //  Extract all roles in the claims
            var cs = new List<Rol>();
            foreach (var kvp in claims)
            {
                if (string.Equals(kvp.Key, Rol.ClaimType))
                {
                    var identifer_list = kvp.Value.Split(',', ';');

                    foreach (var item in identifer_list)
                    {
                        Rol role;
                        if (RoleProvider.TryGet(item, out role))
                        {
                            cs.Add(role);
                        }
                    }
                }
            }

            return cs;
        }

        /// <summary>
        /// Version 1 ids are added before version 2 ids. Each list is free of repeats, but an id
        /// present in both gives the role twice: v1 "a,b" and v2 "b" yield a, b, b.
        /// </summary>
        public static IList<Rol> GetRolesFromClaims(this IEnumerable<Claim> claims)
        {
            var item_lst = new List<Rol>();

            var ids_v1 = claims.GetClaimIdsFromVersion1("evolution.rol");
            foreach (var id in ids_v1)
            {
                Rol item;

                if (RoleProvider.TryGet(id, out item))
                {
                    item_lst.Add(item);
                }
            }

            var ids_v2 = claims.GetClaimIdsFromVersion2("evolution.roles");
            foreach (var id in ids_v2)
            {
                Rol item;

                if (RoleProvider.TryGet(id, out item))
                {
                    item_lst.Add(item);
                }
            }

            return item_lst;
        }

        /// <summary>
        /// Nothing is deduplicated or filtered out. "s1;s2,s1" gives three references, s1 twice,
        /// and an empty piece such as the middle of "s1;;s2" becomes a reference with an empty id.
        /// </summary>
        public static IList<ServiceReference> GetServicesFromClaims(this IDictionary<string, string> claims)
        {
            //  Extract all services in the claims
            var cs = new List<ServiceReference>();
            foreach (var kvp in claims)
            {
                if (string.Equals(kvp.Key, ServiceAssignment.ClaimType))
                {
                    var identifer_list = kvp.Value.Split(',', ';');


                    foreach (var identifier in identifer_list)
                    {
                        var item = new ServiceReference(identifier);
                        cs.Add(item);
                    }
                }
            }

            return cs;
        }

        public static IList<ServiceReference> GetServicesFromClaims(this IEnumerable<Claim> claims)
        {
            var item_lst = new List<ServiceReference>();

            // Same order as for roles: version 1 ids come first, then version 2 ids. An id found
            // in both versions yields two references.
            var ids_v1 = claims.GetClaimIdsFromVersion1("evolution.serviceassignement");
            foreach (var id in ids_v1)
            {
                var item = new ServiceReference(id);
                item_lst.Add(item);
            }

            var ids_v2 = claims.GetClaimIdsFromVersion2("evolution.services");
            foreach (var id in ids_v2)
            {
                var item = new ServiceReference(id);
                item_lst.Add(item);
            }

            return item_lst;
        }

        /// <summary>
        /// Splits each matching claim on ',' or ';' and keeps only the first occurrence of each
        /// piece, so claims "a;b" and "b,c" give a, b, c. The claim type must match exactly, case
        /// included.
        /// </summary>
        private static List<string> GetClaimIdsFromVersion1(this IEnumerable<Claim> claims, string claimType)
        {
            var id_list = new List<string>();
            var role_claims = claims.Where(c => claimType.Equals(c.Type));

            foreach (var role_claim in role_claims)
            {
                var identifer_list = role_claim.Value.Split(',', ';');

                foreach (var item in identifer_list)
                {
                    if (!id_list.Contains(item))
                    {
                        id_list.Add(item);
                    }
                }
            }

            return id_list;
        }

        /// <summary>
        /// Takes each matching value whole, so "a,b" stays a single id. Equal values from several
        /// claims collapse to one.
        /// </summary>
        private static List<string> GetClaimIdsFromVersion2(this IEnumerable<Claim> claims, string claimType)
        {
            var id_list = new List<string>();
            var role_claims = claims.Where(c => claimType.Equals(c.Type));

            foreach (var role_claim in role_claims)
            {
                if (!id_list.Contains(role_claim.Value))
                {
                    id_list.Add(role_claim.Value);
                }
            }

            return id_list;
        }
    }
}
