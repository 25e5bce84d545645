/*
 * Serializable event naming an updated user and the user who requested the update.
 */
using System;
using JalveTix.Types.Admin.Security;
using JalveTix.Types.Event;

namespace JalveTix.Types.Admin.Commands
{
    [Serializable]
    public class UpdatedUserEvent : IDomainEvent, IHaveUserId
    {
        public string Identifier { get; protected set; }

        public long UserId { get; set; }

        public long RequesterUserId { get; set; }
        
        public UpdatedUserEvent() { }

        /// <summary>
        /// Gives each event a new GUID string as its Identifier. The parameterless constructor
        /// leaves Identifier null.
        /// </summary>
        public UpdatedUserEvent(long requesterUserId, long userId)
        {
            Identifier = Guid.NewGuid().ToString();
            UserId = userId;
            RequesterUserId = requesterUserId;
        }
    }
}
