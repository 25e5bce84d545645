using System;
using System.Collections.Generic;
using System.Linq;

namespace Evolution.Platform.Authorization {
    /// <summary>
    /// An immutable set of requirements and schemes. It must hold at least one requirement, while
    /// the scheme list may be empty.
    /// </summary>
    public class AuthorizationPolicy {
        //
        // Summary:
        //     Creates a new instance of AuthorizationPolicy.
        //
        // Parameters:
        //   requirements:
        //     The AuthorizationPolicy's authorization requirements.
        //
        //   authenticationSchemes:
        //     The authentication schemes the AuthorizationPolicy's
        //     requirements are evaluated against.
        //
        // Exceptions:
        //   T:System.ArgumentNullException:
        //     The value of 'requirements' or 'authenticationSchemes' cannot be null.
        //
        //   T:System.InvalidOperationException:
        //     The value of 'requirements' is empty.
        public AuthorizationPolicy(IEnumerable<IAuthorizationRequirement> requirements, IEnumerable<string> authenticationSchemes) {
            if (requirements == null) {
                throw new ArgumentNullException("requirements");
            }

            if (authenticationSchemes == null) {
                throw new ArgumentNullException("authenticationSchemes");
            }

            // Count() enumerates the whole sequence. A lazy sequence is enumerated again by the
            // copies below.
            if (requirements.Count() == 0) {
                throw new InvalidOperationException("Resources.Exception_AuthorizationPolicyEmpty");
            }

            // Copies into read-only lists, so later changes to the caller's collections do not
            // reach the policy. Add or Remove on these lists throws NotSupportedException.
            Requirements = new List<IAuthorizationRequirement>(requirements).AsReadOnly();
            AuthenticationSchemes = new List<string>(authenticationSchemes).AsReadOnly();
        }

        //
        // Summary:
        //     The authorization requirements this authorization policy contains.
        public IList<IAuthorizationRequirement> Requirements { get; }
        //
        // Summary:
        //     The authentication schemes the AuthorizationPolicy's
        //     requirements are evaluated by.
        public IList<string> AuthenticationSchemes { get; }
    }
}
