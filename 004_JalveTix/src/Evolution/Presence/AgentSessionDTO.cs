/*
 * Flat record for one agent session: its identity, agent, service and worktop, availability and
 * status, client network addresses, and then metric counters, durations and the start times of the
 * current states. It implements IPagedResult, so it can be returned where that interface is
 * expected. The class itself computes nothing; every value is whatever its producer assigns.
 */
using System;
using JalveTix.Query;

namespace Evolution.Presence
{
    public class AgentSessionDTO : IPagedResult
    {
        public String Id { get; set; }
        public Int64 LastGlobalSequenceNumber { get; set; }
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// ChangedOn and ClosedOn are nullable, but IsClosed is a separate flag, and nothing here
        /// keeps it in step with ClosedOn.
        /// </summary>
        public DateTime? ChangedOn { get; set; }
        public DateTime? ClosedOn { get; set; }
        public Boolean IsClosed { get; set; }
        public Int64 SessionId { get; set; }
        public Int64? AgentId { get; set; }
        public String AgentLogin { get; set; }
        public Nullable<Int64> ServiceId { get; set; }
        public string ServiceName { get; set; }
        public Nullable<Int64> WorktopId { get; set; }
        public string WorktopName { get; set; }
        public string Extension { get; set; }
        public bool IsAvailable { get; set; }
        public String Status { get; set; }
        public String Reason { get; set; }
        public String Location { get; set; }
        public string EndpointAddress { get; set; }
        public string UserHostAddress { get; set; }
        public string ForwardedForUserHostAddress { get; set; }
        //Metric counters and timestamps
        public int VoiceTransactionsCount { get; set; }
        public int MediaTransactionsCount { get; set; }
        public long VoiceDuration { get; set; }
        public long MediaDuration { get; set; }
        public long AvailableDuration { get; set; }
        public long NotAvailableDuration { get; set; }
        public long PauseDuration { get; set; }
        public long WaitingDuration { get; set; }
        public long SessionDuration { get; set; }
        /// <summary>
        /// Kept as raw JSON text; nothing in this class parses or checks it.
        /// </summary>
        public string AgentSessionStateInfoJSON { get; set; }
        public DateTime? VoiceTransactionStartedOn { get; set; }
        public DateTime? MediaTransactionStartedOn { get; set; }
        public DateTime? AvailableStartedOn { get; set; }
        public DateTime? NotAvailableStartedOn { get; set; }
        public DateTime? PauseStartedOn { get; set; }
        public DateTime? WaitingStartedOn { get; set; }
        /// <summary>
        /// Nullable because it is only filled when rows come back from a paged query; otherwise it
        /// stays null.
        /// </summary>
        public long? RowNum { get; set; }
    }
}
