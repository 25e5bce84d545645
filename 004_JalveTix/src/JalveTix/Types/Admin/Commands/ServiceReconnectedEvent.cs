/*
 * Serializable event naming a reconnected service and the user who requested the reconnection.
 */
using System;
using JalveTix.Types.Admin.Security;
using JalveTix.Types.Event;

namespace JalveTix.Types.Admin.Commands
{
    [Serializable]
    public class ServiceReconnectedEvent : IDomainEvent, IHaveServiceId
    {
        public string Identifier { get; protected set; }

        public long ServiceId { get; set; }

        public long RequesterUserId { get; set; }

        public ServiceReconnectedEvent()
        {
        }

        /// <summary>
        /// Gives each event a new GUID string as its Identifier. With the parameterless
        /// constructor, Identifier stays null and both ids stay 0.
        /// </summary>
        public ServiceReconnectedEvent(long requesterUserId, long serviceId)
        {
            Identifier = Guid.NewGuid().ToString();
            ServiceId = serviceId;
            RequesterUserId = requesterUserId;
        }
    }
}
