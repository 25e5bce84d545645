/*
 * Domain event recording a newly created user, together with the id of the requester. Every
 * property has a protected setter, so values come only from the constructor or a subclass. It
 * carries the profile and password-policy fields from CreateUserQuery but has no Password, Email
 * or Credentials members.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Customers;
    using JalveTix.Types.Admin.Security;
    using System;
    using JalveTix.Types.Event;
    using JalveTix.Types.Admin.DTO;

    public class NewUserCreatedEvent : IDomainEvent, IHaveRequesterUserId
    {
        public string Identifier
        {
            get;
            protected set;
        }
        /// <summary>
        /// Exposed through IHaveRequesterUserId. The class does not implement IHaveUserId, even
        /// though it carries UserId.
        /// </summary>
        public long RequesterUserId
        {
            get;
            protected set;
        }
        public long UserId
        {
            get;
            protected set;
        }
        public string Login
        {
            get;
            protected set;
        }

        public EUserType UserType
        {
            get;
            protected set;
        }

        public string FirstName
        {
            get;
            protected set;
        }

        public string LastName
        {
            get;
            protected set;
        }

        public string SecondLastName
        {
            get;
            protected set;
        }

        public string PersonalIdNumber
        {
            get;
            protected set;
        }

        /// <summary>
        /// These three stay nullable, as in CreateUserQuery, so an unset policy value travels as
        /// null rather than as false or 0.
        /// </summary>
        public bool? IsPasswordNeverExpires
        {
            get;
            protected set;
        }

        public int? PasswordExpirationDays
        {
            get;
            protected set;
        }

        public bool? IsChangePasswordNextLogin
        {
            get;
            protected set;
        }

      
        

        /// <summary>
        /// Each construction draws a fresh Guid string for Identifier, so two events built from
        /// identical arguments still differ. All other arguments, including the nullable ones, are
        /// stored unchanged.
        /// </summary>
        public NewUserCreatedEvent(long requesterUserId, long userId, EUserType userType, string firstName, string lastName, string secondLastName, string personalIdNumber, string login, bool? isPasswordNeverExpires, int? passwordExpirationDays, bool? isChangePasswordNextLogin)
        {
            this.Identifier = Guid.NewGuid().ToString();
            this.RequesterUserId = requesterUserId;
            this.UserId = userId;
            this.UserType = userType;
            this.FirstName = firstName;
            this.LastName = lastName;
            this.SecondLastName = secondLastName;
            this.PersonalIdNumber = personalIdNumber;
            this.Login = login;
            this.IsPasswordNeverExpires = isPasswordNeverExpires;
            this.PasswordExpirationDays = passwordExpirationDays;
            this.IsChangePasswordNextLogin = isChangePasswordNextLogin;
        }

    }
}
