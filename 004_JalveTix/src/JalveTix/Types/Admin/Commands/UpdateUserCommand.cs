/*
 * Command carrying a user id plus editable user fields. Its member names follow User (PersonalId,
 * PasswordNeverExpires, ChangePasswordOnNextLogin) rather than the spellings used in
 * CreateUserQuery. It has no UserType member.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Command;
    using JalveTix.Types.Admin.Security;

    public class UpdateUserCommand : ICommand, IHaveUserId
    {
        public long UserId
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

        public string Login
        {
            get;
            set;
        }

        public string PersonalId
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, unlike the matching bool and int on User, so null stays distinct from false
        /// and 0.
        /// </summary>
        public bool? PasswordNeverExpires
        {
            get;
            set;
        }

        public int? PasswordExpirationDays
        {
            get;
            set;
        }
        
        public bool? ChangePasswordOnNextLogin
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
