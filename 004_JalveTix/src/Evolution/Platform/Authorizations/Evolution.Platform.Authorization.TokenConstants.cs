/*
 * Claim names for tokens, where TOKEN_VERSION_CLAIM carries the token version and the current
 * version is 2.
 */
namespace Evolution.Platform.Authorizations
{
    using Evolution.Platform.Authorization;

    public static class TokenConstants
    {
        public const int TOKEN_VERSION_CURRENT = 2;
        public const string TOKEN_VERSION_CLAIM = "evolution.tokenversion";

        /// <summary>
        /// These are the version 1 names; version 2 below uses different role and service claim
        /// names and adds a group claim.
        /// </summary>
        public const string TOKEN_V1_CLAIM_ROLE = "evolution.rol";
        public const string TOKEN_V1_CLAIM_SERVICE = "evolution.serviceassignement";

        public const string TOKEN_V2_CLAIM_ROLE = "evolution.roles";
        public const string TOKEN_V2_CLAIM_SERVICE = "evolution.services";
        public const string TOKEN_V2_CLAIM_GROUP = "evolution.groups";
    }

}
