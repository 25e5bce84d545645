/*
 * Groups a user name, a password and a client id into one value.
 */
namespace Evolution.Platform.Authentication {
    public class UserNameAndPassword {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ClientId { get; set; }
    }
}
