/*
 * Maps one row of the agent session view. It records who the agent is and where they work from:
 * login, extension, endpoint and host addresses, location, worktop and service. It also carries
 * the session's creation, change and closing times with its status and reason. For each agent
 * state there is a total duration plus the start time of that state's current stretch. Nullable
 * columns map to nullable properties.
 */
using System;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// Row of the agent session view: one agent session with its state durations (seconds) and the
    /// start of each running state; each StartedOn column comes with its Is...Available flag.
    /// </summary>
    [Serializable]
    public class ACT_AgentSessionView
    {
        public string Id { get; set; }
        public long LastGlobalSequenceNumber { get; set; }
        public long? AgentId { get; set; }
        public string AgentLogin { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime? ChangedOn { get; set; }
        public DateTime? ClosedOn { get; set; }
        /// <summary>
        /// An int, not a bool, as is IsAvailable below, so code reading either must compare against
        /// numbers rather than true or false.
        /// </summary>
        public int IsClosed { get; set; }
        public int? IsAvailable { get; set; }
        public string EndpointAddress { get; set; }
        public string Extension { get; set; }
        public string ForwardedForUserHostAddress { get; set; }
        public string UserHostAddress { get; set; }
        public string Location { get; set; }
        public string Reason { get; set; }
        public string Status { get; set; }
        public long? ServiceId { get; set; }
        public string ServiceName { get; set; }
        /// <summary>
        /// SessionId is never null here, while AgentId, ServiceId and WorktopId may be.
        /// </summary>
        public long SessionId { get; set; }
        public long SessionDuration { get; set; }
        public long? WorktopId { get; set; }
        public string WorktopName { get; set; }

        public long AvailableDuration { get; set; }
        public DateTime? AvailableStartedOn { get; set; }
        /// <summary>
        /// Each flag and its nullable date are separate members, and nothing in this class keeps
        /// the two in step.
        /// </summary>
        public bool IsAvailableStartedOnAvailable { get; set; }
        public long NotAvailableDuration { get; set; }
        public DateTime? NotAvailableStartedOn { get; set; }
        public bool IsNotAvailableStartedOnAvailable { get; set; }
        public long MediaDuration { get; set; }
        /// <summary>
        /// Only media and voice also carry a transaction count, kept as an int while the durations
        /// are longs.
        /// </summary>
        public int MediaTransactionsCount { get; set; }
        public DateTime? MediaTransactionStartedOn { get; set; }
        public bool IsMediaTransactionStartedOnAvailable { get; set; }
        public long PauseDuration { get; set; }
        public DateTime? PauseStartedOn { get; set; }
        public bool IsPauseStartedOnAvailable { get; set; }
        public long VoiceDuration { get; set; }
        public int VoiceTransactionsCount { get; set; }
        public DateTime? VoiceTransactionStartedOn { get; set; }
        public bool IsVoiceTransactionStartedOnAvailable { get; set; }
        public long WaitingDuration { get; set; }
        public DateTime? WaitingStartedOn { get; set; }
        public bool IsWaitingStartedOnAvailable { get; set; }

        public long? RowNum { get; set; }
    }
}
