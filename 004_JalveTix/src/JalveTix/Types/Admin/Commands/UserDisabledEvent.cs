/*
 * Domain event naming a disabled user and the requester. It implements IHaveUserId, its ids have
 * public setters, and Identifier stays protected.
 */
namespace JalveTix.Types.Admin.Commands
{
    using System;
    using JalveTix.Types.Admin.Security;
    using JalveTix.Types.Event;

    public class UserDisabledEvent : IDomainEvent, IHaveUserId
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
        public UserDisabledEvent()
        {

        }
        /// <summary>
        /// Gives each instance a fresh Guid string as Identifier.
        /// </summary>
        public UserDisabledEvent(long requesterUserId, long userId)
        {
            this.Identifier = Guid.NewGuid().ToString();
            this.UserId = userId;
            this.RequesterUserId = requesterUserId;
        }
    }
}
