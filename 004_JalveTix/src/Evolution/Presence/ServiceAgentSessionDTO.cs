/*
 * Plain session record with the same identity, status and address fields as AgentSessionDTO, but
 * with no metrics, paging or sequence number. Here ChangedOn, ClosedOn and WorktopId are not
 * nullable.
 */
using System;

namespace Evolution.Presence {
    public class ServiceAgentSessionDTO {
        public DateTime CreatedOn { get; set; }
        public DateTime ChangedOn { get; set; }
        public Boolean IsClosed { get; set; }
        /// <summary>
        /// Not nullable, so an open session holds default(DateTime) here unless a value is
        /// assigned.
        /// </summary>
        public DateTime ClosedOn { get; set; }
        public Int64 SessionId { get; set; }
        public Nullable<Int64> AgentId { get; set; }
        public string AgentLogin { get; set; }
        public Nullable<Int64> ServiceId { get; set; }
        public string ServiceName { get; set; }
        public Int64 WorktopId { get; set; }
        public string WorktopName { get; set; }
        public string Extension { get; set; }
        public Boolean IsAvailable { get; set; }
        public string Status { get; set; }
        public string Reason { get; set; }
        public string Location { get; set; }
        public string EndpointAddress { get; set; }
        public string UserHostAddress { get; set; }
        public string ForwardedForUserHostAddress { get; set; }
    }
}
