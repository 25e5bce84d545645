/*
 * Domain event naming an enabled user and the requester. Its ids are publicly settable, but only
 * the constructor sets Identifier.
 */
namespace JalveTix.Types.Admin.Commands
{
    using System;
    using JalveTix.Types.Admin.Security;
    using JalveTix.Types.Event;

    public class UserEnabledEvent : IDomainEvent, IHaveUserId
    {
        public string Identifier
        {
            get;
            protected set;
        }
        public long UserId
        {
            get;
            set;
        }
        public long RequesterUserId
        {
            get;
            set;
        }
        /// <summary>
        /// Leaves Identifier null and both ids at 0.
        /// </summary>
        public UserEnabledEvent()
        {

        }
        /// <summary>
        /// Assigns a new Guid string to Identifier on every call.
        /// </summary>
        public UserEnabledEvent(long requesterUserId, long userId)
        {
            this.Identifier = Guid.NewGuid().ToString();
            this.UserId = userId;
            this.RequesterUserId = requesterUserId;
        }
    }
}
