using System.Collections.Generic;
using System.Linq;

namespace Evolution.Platform.Authorization {
    // Summarizes information about the failure of acquiring authorization from an IAuthorizationService instance.
    public class AuthorizationFailure {
        /// <summary>
        /// The constructor is private, so instances come only from ExplicitFail or Failed, which
        /// set both properties together.
        /// </summary>
        private AuthorizationFailure() {
        }

        // Gets whether IAuthorizationHandler.Fail was called to trigger failure.
        public bool FailCalled { get; private set; }
        
        // Gets the requirements that failed the authorization process. These requirements needed to pass.
        public System.Collections.Generic.IEnumerable<IAuthorizationRequirement> FailedRequirements { get; private set; }

        // Creates an AuthorizationFailure that indicates IAuthorizationHandler.Fail was called.
        public static AuthorizationFailure ExplicitFail() {
            // An empty array rather than null, so callers can enumerate FailedRequirements without
            // a null check.
            return new AuthorizationFailure {
                FailCalled = true,
                FailedRequirements = new IAuthorizationRequirement[0]
            };
        }

        // Creates an AuthorizationFailure from the sequence of IAuthorizationRequirements that failed and
        // where IAuthorizationHandler.Fail was not called.
        public static AuthorizationFailure Failed(IEnumerable<IAuthorizationRequirement> failed) {
            // The sequence is stored as given, with no copy and no null check; FailCalled stays
            // false.
            return new AuthorizationFailure {
                FailedRequirements = failed
            };
        }
    }
}
