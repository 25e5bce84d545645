/*
 * Holds the string names that hub servers and clients share, split into Client names and Server
 * names. Several values equal member names of the hub interfaces, such as Login on IBackplaneHub,
 * Save on IEventStoreClient, and Accept and Publish on IEventStoreHubClientCallback, so renaming
 * one side breaks the match. Because these are const, each value is copied into every calling
 * assembly at build time, so a changed value reaches callers only after they are rebuilt.
 */
namespace Evolution.Hubs
{
    public static class ServiceConstants
    {
        /// <summary>
        /// Most Client names start with On, and the rest of the name matches a Server name that
        /// starts with Notify, as OnAgentStatusChanged does with NotifyAgentStatusChanged.
        /// </summary>
        public static class Client
        {
            public const string OnAgentConnectedToService = "OnAgentConnectedToService";
            public const string OnAgentAvailabilityChanged = "OnAgentAvailabilityChanged";
            /// <summary>
            /// Backplane_OnAgentStatusChanged below has this same value, so a lookup by string
            /// cannot tell the two apart.
            /// </summary>
            public const string OnAgentStatusChanged = "OnAgentStatusChanged";
            public const string OnPresenceStatusChanged = "OnPresenceStatusChanged";
            public const string OnAgentDisconnectedFromService = "OnAgentDisconnectedFromService";
            public const string OnActivityEvent = "OnActivityEvent";
            public const string OnActivityClosed = "OnActivityClosed";
            public const string OnTransactionStarted = "OnTransactionStarted";
            public const string OnSegregatedTransaction = "OnSegregatedTransaction";
            public const string OnTransactionDeliveredFromQueueToAgent = "OnTransactionDeliveredFromQueueToAgent";
            public const string OnTransactionClosed = "OnTransactionClosed";
            public const string OnRecordingUploaded = "OnRecordingUploaded";

            // backplane hub
            public const string Backplane_OnAgentStatusChanged = "OnAgentStatusChanged";

            // event soruce hub
            public const string EventSource_Status = "Status";
            /// <summary>
            /// Accept and Publish equal the method names of IEventStoreHubClientCallback.
            /// </summary>
            public const string EventSource_Accept = "Accept";
            public const string EventSource_Publish = "Publish";
        }

        /// <summary>
        /// Server names cover hub names, subscribe and unsubscribe calls, Notify calls, dialog and
        /// routing steps, and event-source calls.
        /// </summary>
        public static class Server
        {
            public const string UsernameHeader = "User";

            public const string PresenceHub = "PresenceHub";
            public const string SubscribePresenceStream = "SubscribePresenceStream";
            public const string UnsubscribePresenceStream = "UnsubscribePresenceStream";

            public const string ActivityHub = "ActivityHub";
            public const string SubscribeActivityStream = "SubscribeActivityStream";
            public const string UnsubscribeActivityStream = "UnsubscribeActivityStream";

            public const string NotifyAgentConnectedToService = "NotifyAgentConnectedToService";
            public const string NotifyPresenceStatusChanged = "NotifyPresenceStatusChanged";
            public const string NotifyAgentStatusChanged = "NotifyAgentStatusChanged";
            public const string NotifyAgentAvailabilityChanged = "NotifyAgentAvailabilityChanged";
            public const string NotifyAgentDisconnectedFromService = "NotifyAgentDisconnectedFromService";
            public const string NotifyActivityEvent = "NotifyActivityEvent";
            /// <summary>
            /// This name pairs with Client OnActivityClosed, but the word order differs, so the
            /// pair cannot be found by swapping the prefix.
            /// </summary>
            public const string NotifyClosedActivity = "NotifyClosedActivity";
            public const string NotifyTransactionStarted = "NotifyTransactionStarted";
            public const string NotifySegregatedTransaction = "NotifySegregatedTransaction";
            public const string NotifyTransactionDeliveredFromQueueToAgent = "NotifyTransactionDeliveredFromQueueToAgent";
            public const string NotifyTransactionClosed = "NotifyTransactionClosed";
            public const string NotifyRecordingUploaded = "NotifyRecordingUploaded";

            /// <summary>
            /// DisposeDialog matches the method name IDialogMgr.DisposeDialog.
            /// </summary>
            public const string NewDialog = "NewDialog";
            public const string DisposeDialog = "DisposeDialog";

            public const string EnteringDBR = "EnteringDBR";
            public const string EnteringQueue = "EnteringQueue";
            public const string DeliveringToAgent = "DeliveringToAgent";

            // backplane hub
            public const string BackplaneHub = "BackplaneHub";
            /// <summary>
            /// Equals the method name IBackplaneHub.Login.
            /// </summary>
            public const string Backplane_Login = "Login";

            // event soruce hub
            public const string EventSourceHub = "EventSourceHub";
            /// <summary>
            /// Equals the method name IEventStoreClient.Save.
            /// </summary>
            public const string EventSource_Save = "Save";
            public const string EventSource_Command = "Command";
            public const string EventSource_RequestSpecificEvents = "RequestSpecificEvents";
            public const string EventSource_Subscribe = "Subscribe";
            public const string EventSource_Unsubscribe = "Unsubscribe";
            public const string EventSource_RequestPlayback = "RequestPlayback";
        }
    }
}
