/*
 * Maps one row of the state duration counters for an agent, campaign, service and session in one
 * timeslot, keyed by year, month, day, weekday and optional hour and minute. Its members match
 * AgentSessionStateTimeslotDTO, except that IsDisposed is an int here and a bool there, so copying
 * between them needs a conversion.
 */
using System;

namespace JalveTix.Types.Data.MsSql
{
    /// <summary>
    /// Row of the state duration counters: seconds spent in each agent state within one timeslot (TS).
    /// </summary>
    [Serializable]
    public class ACT_DurationCounters
    {
        public string Id { get; set; }
        public long? AgentId { get; set; }
        public long? CampaignId { get; set; }
        public long? ServiceId { get; set; }
        public long? SessionId { get; set; }
        public int Year { get; set; }
        public int Month { get; set; }
        public int Day { get; set; }
        public int DayOfWeek { get; set; }
        public long? Hour { get; set; }
        public long? Min { get; set; }
        public string TS { get; set; }
        public DateTime CreatedOn { get; set; }
        public long BUSY_AFTERCALLWORK { get; set; }
        public long BUSY_INCALL { get; set; }
        public long BUSY_ONHOLD { get; set; }
        public long BUSY_PREVIEW { get; set; }
        public long IDLE_WAITING { get; set; }
        public long NOT_READY { get; set; }
        public long NOT_READY_LOGIN { get; set; }
        public int IsDisposed { get; set; }
        public DateTime? DisposedOn { get; set; }
    }
}
