/*
 * Carries the outcome of a token request: a success flag, the token, and its expiry given both as
 * a duration and as an instant.
 */
using System;

namespace Evolution.Platform.Authentication {
    public class TokenResult {
        public bool Success { get; set; }

        public string Token { get; set; }

        public TimeSpan ExpireTime { get; set; }
        public DateTime ExpireOn { get; set; }
    }
}
