/*
 * Domain event recording a deleted user's id and login, plus the requester's id. Its setters are
 * protected, so values are fixed at construction or by a subclass.
 */
namespace JalveTix.Types.Admin.Commands
{
    using System;
    using JalveTix.Customers;
    using JalveTix.Types.Event;

    public class UserDeletedEvent : IDomainEvent, IHaveRequesterUserId
    {
        public string Identifier
        {
            get;
            protected set;
        }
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

        /// <summary>
        /// Each call stamps a fresh Guid string as Identifier.
        /// </summary>
        public UserDeletedEvent(long requesterUserId, long userId, string login)
        {
            this.Identifier = Guid.NewGuid().ToString();
            this.RequesterUserId = requesterUserId;
            this.UserId = userId;
            this.Login = login;
        }
    }
}
