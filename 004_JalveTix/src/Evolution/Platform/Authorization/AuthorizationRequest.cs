/*
 * Bundles a principal, the resource being accessed and a policy name into one authorization
 * request.
 */
using JalveTix.Manager.Models.Users;

namespace Evolution.Platform.Authorization {
    public class AuthorizationRequest {
        public IEvolutionPrincipal User { get; set; }
        public object Resource { get; set; }
        public string PolicyName { get; set; }
    }
}
