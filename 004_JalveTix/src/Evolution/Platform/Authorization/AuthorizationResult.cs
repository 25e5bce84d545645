using System.Linq;

namespace Evolution.Platform.Authorization {
    public class AuthorizationResult {
        /// <summary>
        /// Only the factories create instances. Succeeded true always comes with a null Failure,
        /// and false comes with the Failure passed in.
        /// </summary>
        private AuthorizationResult() {
        }

        // Gets a value indicating whether authorization has succeeded.
        public bool Succeeded { get; private set; }

        // Gets an AuthorizationFailure instance containing information about why authorization failed.
        public AuthorizationFailure Failure { get; private set; }

        // Creates an AuthorizationResult indicating success.
        public static AuthorizationResult Success() {
            return new AuthorizationResult() { Succeeded = true };
        }

        // Creates an AuthorizationResult from an AuthorizationFailure.
        public static AuthorizationResult Failed(AuthorizationFailure failure) {
            // A null failure is stored as is; Succeeded stays false either way.
            return new AuthorizationResult() { Failure = failure };
        }

        // Creates an AuthorizationResult indicating failure as a result of IAuthorizationHandler.Fail
        // having been called.
        public static AuthorizationResult Failed() {
            return new AuthorizationResult() { Failure = AuthorizationFailure.ExplicitFail() };
        }
    }
}
