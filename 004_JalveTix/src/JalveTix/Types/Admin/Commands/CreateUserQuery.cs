/*
 * Query holding the fields for a new user, typed to return the resulting User. The three
 * password-policy fields are nullable, so a caller can leave them unset as null instead of sending
 * false or 0.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Query;
    using JalveTix.Types.Admin.DTO;


    public class CreateUserQuery : IQuery<User>
    {
        public EUserType UserType
        {
            get;
            set;
        }

        public string FirstName
        {
            get;
            set;
        }

        public string LastName
        {
            get;
            set;
        }
        public string SecondLastName
        {
            get; 
            set;
        }
        public string PersonalIdNumber
        {
            get;
            set;
        }

        public string Login
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Null here is distinct from false. User, by contrast, stores the matching values as a
        /// non-nullable bool and int.
        /// </summary>
        public bool? IsPasswordNeverExpires
        {
            get;
            set;
        }

        public int? PasswordExpirationDays
        {
            get;
            set;
        }

        public bool? IsChangePasswordNextLogin
        {
            get;
            set;
        }

        public string Email
        {
            get;
            set;
        }

        public string Credentials
        {
            get;
            set;
        }

    }
}
