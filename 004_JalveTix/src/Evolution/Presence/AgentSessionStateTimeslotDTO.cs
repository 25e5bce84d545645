using System;

namespace Evolution.Presence
{
    /// <summary>
    /// Seconds an agent spent in each state within one timeslot (TS), with the slot's date parts.
    /// </summary>
    public class AgentSessionStateTimeslotDTO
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
        public bool IsDisposed { get; set; }
        public DateTime? DisposedOn { get; set; }
    }

    /// <summary>
    /// The same timeslot data for the daily queries.
    /// </summary>
    public class DailyAgentSessionStateTimeslotDTO : AgentSessionStateTimeslotDTO
    {
    }

    /// <summary>
    /// Conditions on a timeslot; a condition without a value matches anything (EM.MatchesFilterConditions).
    /// </summary>
    public class TimeslotFilterConditions
    {
        public long? AgentId { get; set; }
        public long? CampaignId { get; set; }
        public long? ServiceId { get; set; }
        public int? Year { get; set; }
        public int? Month { get; set; }
        public int? Day { get; set; }
        public int? DayOfWeek { get; set; }
        public long? Hour { get; set; }
        public long? Min { get; set; }
    }

    /// <summary>
    /// Result of AgentSessionAccumulatedTimeSpanQuery; no member is named by the code.
    /// </summary>
    public class AgentSessionAccumulatedTimeSpanDTO
    {
    }

    /// <summary>
    /// Result of DailyAgentSessionAccumulatedTimeSpanQuery; no member is named by the code.
    /// </summary>
    public class DailyAgentSessionAccumulatedTimeSpanDTO
    {
    }
}
