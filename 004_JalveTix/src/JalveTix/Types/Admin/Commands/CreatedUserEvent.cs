/*
 * Serializable event naming a created user and the user who requested the creation.
 */
using System;
using JalveTix.Types.Admin.Security;
using JalveTix.Types.Event;

namespace JalveTix.Types.Admin.Commands
{
    [Serializable]
    public class CreatedUserEvent : IDomainEvent, IHaveUserId
    {
        public string Identifier { get; protected set; }

        public long UserId { get; set; }

        public long RequesterUserId { get; set; }

        public CreatedUserEvent() {}

        /// <summary>
        /// Gives each event a new GUID string as its Identifier. The parameterless constructor
        /// leaves Identifier null.
        /// </summary>
        public CreatedUserEvent(long requesterUserId, long userId)
        {
            Identifier = Guid.NewGuid().ToString();
            UserId = userId;
            RequesterUserId = requesterUserId;
        }
    }
}
