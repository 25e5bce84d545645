/*
 * Holds the fields of an OAuth token request, one property per form parameter. The static
 * factories fill only the fields that one grant type uses and leave the rest null. ToString gives
 * a printable summary that reports whether a password or client secret is present without showing
 * either value. The file also has small string helpers that turn null or empty text into a
 * fallback, and the three grant type names.
 */
using System;

namespace Evolution.Platform.Authentication {
    // OAuth RFC-compliant TokenEntry
    public class TokenEntry {

        /// <summary>
        /// The password grant is the default, so an entry built with an object initializer that
        /// sets no grant_type is a password request.
        /// </summary>
        public string grant_type { get; set; } = TokenGrantType.password;
        public string username { get; set; }

        public string password { get; set; }

        public string client_id { get; set; }
        public string client_secret { get; set; }

        public string refresh_token { get; set; }

        public string scope { get; set; }

        public string redirect_uri { get; set; }



        /// <summary>
        /// Sets only username, password and client_id. client_secret, refresh_token, scope and
        /// redirect_uri stay null.
        /// </summary>
        public static TokenEntry FromUserNameAndPassword(string username, string password, string client_id) {
            return new TokenEntry {
                grant_type = TokenGrantType.password,
                username = username,
                password = password,
                client_id = client_id
            };
        }

        /// <summary>
        /// Sets only the client id and secret. No user name or password is set, and there is no
        /// refresh token.
        /// </summary>
        public static TokenEntry FromClientCredentials(string client_id, string secret) {
            return new TokenEntry {
                grant_type = TokenGrantType.client_credentials,
                client_id = client_id,
                client_secret = secret
            };
        }

        /// <summary>
        /// Leaves the password and client_secret null, so ToString reports both as "empty".
        /// </summary>
        public static TokenEntry FromRefreshToken(string refresh_token, string client_id) {
            return new TokenEntry {
                grant_type = TokenGrantType.refresh_token,
                refresh_token = refresh_token,
                client_id = client_id
            };
        }

        public override string ToString() {
            // The output only shows whether each of these two fields is present, never its value.
            var password_mask = string.IsNullOrEmpty(this.password) ? "empty" : "(present, not-shown)";
            var secret_mask = string.IsNullOrEmpty(this.client_secret) ? "empty" : "(present, not-shown)";

            // OrDefault is an extension method, so a null field does not throw; it prints as
            // "empty". scope and redirect_uri are not part of the output.
            return $"TokenEntry: grant_type: [{this.grant_type.OrDefault("empty")}]\r\nusername: {this.username.OrDefault("empty")}\r\npassword: {password_mask}\r\nclient_id: {this.client_id.OrDefault("empty")}\r\nclient_secret: {secret_mask}\r\nrefresh_token: {this.refresh_token.OrDefault("empty")}";
        }



    }


    internal static class StringExtensionMethods {
        public static string[] SplitJson(this string s) {
            // Strips backslashes, braces and double quotes, then splits on commas. For example,
            // {"a":1,"b":2} becomes the pieces a:1 and b:2.
            return s.Replace("\\", "").Replace("{", "").Replace("}", "").Replace("\"", "").Split(',');
        }

        public static string OrDefault(this string text) {
            return string.IsNullOrEmpty(text) ? "" : text;
        }

        public static string OrDefault(this string text, string default_value) {
            // default_value also goes through OrDefault, so a null fallback yields "" rather than
            // null.
            return string.IsNullOrEmpty(text) ? default_value.OrDefault() : text;
        }

        /// <summary>
        /// Lowercase spellings that stand for a true value. This class only stores them.
        /// </summary>
        public static readonly string[] TrueStringAlias = new string[] { "1", "true", "yes", "enabled", "enable" };
    }

    public static class TokenGrantType {
        /// <summary>
        /// These are static readonly fields, not const, so they are read when the code runs rather
        /// than copied into callers when they are built.
        /// </summary>
        public static readonly string password = "password";
        public static readonly string client_credentials = "client_credentials";
        public static readonly string refresh_token = "refresh_token";
    }
}
