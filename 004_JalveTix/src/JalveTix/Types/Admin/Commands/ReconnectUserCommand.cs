/*
 * Pairs a user-id command with UserReconnectedEvent, a domain event that names the affected user
 * and the requester.
 */
namespace JalveTix.Types.Admin.Commands
{
    using JalveTix.Types.Admin.Security;
    using JalveTix.Types.Event;
    using System;
    using JalveTix.Command;

    public class ReconnectUserCommand : ICommand, IHaveUserId
    {
        public long UserId
        {
            get;
            set;
        }
    }

    public class UserReconnectedEvent : IDomainEvent, IHaveUserId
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
        /// Leaves Identifier null, because its setter is protected. Both ids stay 0 until set
        /// through their public setters.
        /// </summary>
        public UserReconnectedEvent()
        {

        }
        /// <summary>
        /// Draws a fresh Guid string for Identifier on each call.
        /// </summary>
        public UserReconnectedEvent(long requesterUserId, long userId)
        {
            this.Identifier = Guid.NewGuid().ToString();
            this.UserId = userId;
            this.RequesterUserId = requesterUserId;
        }
    }
}
