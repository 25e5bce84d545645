/*
 * Names the presence streams as constants and declares delegate shapes for a subscription
 * lifecycle. Subscribing returns a subscription that can later be renewed or disposed. Further
 * delegates read a stream from a request position and deliver observer notifications.
 */
using System.Threading.Tasks;

namespace Evolution.Platform.Streams
{
    public static class StreamConstants
    {
        #region Streams Name Constants
        /// <summary>
        /// Platform streams cover nodes, sites and issues, while Presence streams cover agents,
        /// extensions, activities and queues. Every value starts with Presence/.
        /// </summary>
        public static class Platform
        {
            public const string NodesPresenceStreamName = "Presence/Nodes";
            public const string SitesPresenceStreamName = "Presence/Sites";
            public const string IssuesPresenceStreamName = "Presence/Issues";
        }

        public static class Presence
        {
            public const string AgentPresenceStreamName = "Presence/Agents";
            public const string ExtensionsPresenceStreamName = "Presence/Extensions";
            public const string ActivitiesPresenceStreamName = "Presence/Activities";
            public const string QueuesPresenceStreamName = "Presence/Queues";
        }
        #endregion
    }
    #region Delegate
    public delegate Task<SubscriptionDTO> SubscribeService(SubscribeRequestDTO subscribe_request);

    public delegate Task<SubscriptionRenewalDTO> RenewSubscriptionService(SubscriptionDTO subscription_to_renew);

    public delegate Task DisposeSubscriptionService(SubscriptionDTO subscription_to_terminate);

    public delegate Task<StreamResponseDTO> ReadStreamService(ReadStreamRequestDTO strem_position);

    public delegate Task NotificationService(ObserverNotificationDTO notification);
    #endregion
}
