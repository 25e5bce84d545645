/*
 * Extension methods that map rows from the agent-session view and the duration-counter table to
 * transport DTOs, and copy session identity onto an AgentPerformance. Nullable dates become a
 * sentinel one day after SqlDateTime.MinValue, and nullable worktop ids become 0. Integer flags
 * become bools by comparison with zero. Optional start times and disposal or close dates are
 * copied only when a companion flag says they apply.
 */
using System;
using System.Data.SqlTypes;
using System.Linq;
using JalveTix.Types.Data.MsSql;
using JalveTix.Types.Supervision;

namespace Evolution.Presence
{
  public static class ServiceAgentSessionDTOExtensions
  {
    // SqlDateTime min date value is the best approximation of NULL
    static readonly DateTime DtConsideredNull = SqlDateTime.MinValue.Value + TimeSpan.FromDays(1);
    /// <summary>
    /// Dates keep their Kind unchanged here, unlike ToAgentSessionDTO, which marks them UTC.
    /// ClosedOn is the sentinel for any open session, even if the row carries a close date, and
    /// also for a closed session with no date.
    /// </summary>
    public static ServiceAgentSessionDTO ToServiceAgentSessionDTO(this ACT_AgentSessionView src)
    {
      var dest = new ServiceAgentSessionDTO
      {
        AgentId = src.AgentId,
        AgentLogin = src.AgentLogin,
        ChangedOn = src.ChangedOn ?? DtConsideredNull,
        ClosedOn = src.IsClosed == 0 ? DtConsideredNull : src.ClosedOn ?? DtConsideredNull,
        CreatedOn = src.CreatedOn,
        EndpointAddress = src.EndpointAddress,
        Extension = src.Extension,
        ForwardedForUserHostAddress = src.ForwardedForUserHostAddress,
        IsAvailable = src.IsAvailable.HasValue ? src.IsAvailable.Value != 0 : false,
        IsClosed = src.IsClosed != 0,
        Location = src.Location,
        Reason = src.Reason,
        ServiceId = src.ServiceId,
        ServiceName = src.ServiceName,
        SessionId = src.SessionId,
        Status = src.Status,
        UserHostAddress = src.UserHostAddress,
        WorktopId = src.WorktopId ?? 0,
        WorktopName = src.WorktopName
      };
      return dest;
    }

    /// <summary>
    /// SpecifyKind only labels a value as UTC and does not shift it, so a stored 10:00 stays 10:00,
    /// now tagged UTC. Each XStartedOn is copied only when its IsXStartedOnAvailable flag is true
    /// and is null otherwise. IsAvailable maps null or 0 to false and any other value, such as 1,
    /// to true.
    /// </summary>
    public static AgentSessionDTO ToAgentSessionDTO(this ACT_AgentSessionView src)
    {
      var dest = new AgentSessionDTO
        {
          Id = src.Id,
          LastGlobalSequenceNumber = src.LastGlobalSequenceNumber,
          AgentId = src.AgentId,
          AgentLogin = src.AgentLogin,
          CreatedOn = DateTime.SpecifyKind(src.CreatedOn, DateTimeKind.Utc),
          ChangedOn = DateTime.SpecifyKind(src.ChangedOn ?? DtConsideredNull, DateTimeKind.Utc),
          IsClosed = src.IsClosed != 0,
          EndpointAddress = src.EndpointAddress,
          Extension = src.Extension,
          ForwardedForUserHostAddress = src.ForwardedForUserHostAddress,
          Location = src.Location,
          Reason = src.Reason,
          ServiceId = src.ServiceId,
          ServiceName = src.ServiceName,
          SessionId = src.SessionId,
          SessionDuration = src.SessionDuration,
          Status = src.Status,
          UserHostAddress = src.UserHostAddress,
          WorktopId = src.WorktopId ?? 0,
          WorktopName = src.WorktopName,
          // nested duration counters
          IsAvailable = src.IsAvailable.HasValue ? src.IsAvailable.Value != 0 : false,
          AvailableDuration = src.AvailableDuration,
          AvailableStartedOn = src.IsAvailableStartedOnAvailable ? src.AvailableStartedOn : null,
          NotAvailableDuration = src.NotAvailableDuration,
          NotAvailableStartedOn = src.IsNotAvailableStartedOnAvailable ? src.NotAvailableStartedOn : null,
          MediaDuration = src.MediaDuration,
          MediaTransactionsCount = src.MediaTransactionsCount,
          MediaTransactionStartedOn = src.IsMediaTransactionStartedOnAvailable ? src.MediaTransactionStartedOn : null,
          PauseDuration = src.PauseDuration,
          PauseStartedOn = src.IsPauseStartedOnAvailable ? src.PauseStartedOn : null,
          VoiceDuration = src.VoiceDuration,
          VoiceTransactionsCount = src.VoiceTransactionsCount,
          VoiceTransactionStartedOn = src.IsVoiceTransactionStartedOnAvailable ? src.VoiceTransactionStartedOn : null,
          WaitingDuration = src.WaitingDuration,
          WaitingStartedOn = src.IsWaitingStartedOnAvailable ? src.WaitingStartedOn : null,
          // QUERY_ROW_NUM counter
          RowNum = src.RowNum,
        };
      // ClosedOn is assigned only for closed sessions; for an open one it is left unassigned here.
      if (dest.IsClosed)
      {
        dest.ClosedOn = DateTime.SpecifyKind(src.ClosedOn ?? DtConsideredNull, DateTimeKind.Utc);
      }
      return dest;
    }

    /// <summary>
    /// Field-for-field copy of a duration-counter row; the only conversion is IsDisposed, where any
    /// non-zero value means disposed.
    /// </summary>
    public static AgentSessionStateTimeslotDTO ToAgentSessionStateTimeslot(this ACT_DurationCounters src)
    {
      var dest = new AgentSessionStateTimeslotDTO
      {
        AgentId = src.AgentId,
        BUSY_AFTERCALLWORK = src.BUSY_AFTERCALLWORK,
        BUSY_INCALL = src.BUSY_INCALL,
        BUSY_ONHOLD = src.BUSY_ONHOLD,
        BUSY_PREVIEW = src.BUSY_PREVIEW,
        CampaignId = src.CampaignId,
        CreatedOn = src.CreatedOn,
        Day = src.Day,
        DayOfWeek = src.DayOfWeek,
        Hour = src.Hour,
        Id = src.Id,
        IDLE_WAITING = src.IDLE_WAITING,
        Min = src.Min,
        Month = src.Month,
        NOT_READY = src.NOT_READY,
        NOT_READY_LOGIN = src.NOT_READY_LOGIN,
        ServiceId = src.ServiceId,
        SessionId = src.SessionId,
        TS = src.TS,
        Year = src.Year,
        IsDisposed = src.IsDisposed != 0,
      };
      // DisposedOn is copied only for disposed rows, so an undisposed row's DisposedOn is never
      // carried over, even if it is set.
      if (dest.IsDisposed)
      {
        dest.DisposedOn = src.DisposedOn;
      }
      return dest;
    }

    /// <summary>
    /// Mutates the passed AgentPerformance in place, overwriting its login and current service id
    /// and name with this session's values; nothing else on it changes.
    /// </summary>
    public static void AppendToAgentPerformance(this ACT_AgentSessionView agent_session, AgentPerformance ag_perf)
    {
      ag_perf.AgentLogin = agent_session.AgentLogin;
      ag_perf.CurrentServiceId = agent_session.ServiceId;
      ag_perf.CurrentServiceName = agent_session.ServiceName;
    }
    /// <summary>
    /// Same mapping as ToAgentSessionStateTimeslot, with the daily DTO as the target; the two field
    /// lists are separate, so a field added to one mapping is not picked up by the other.
    /// </summary>
    public static DailyAgentSessionStateTimeslotDTO ToAgentDailyStateTimeslot(this ACT_DurationCounters src)
    {
      var dest = new DailyAgentSessionStateTimeslotDTO
      {
        AgentId = src.AgentId,
        BUSY_AFTERCALLWORK = src.BUSY_AFTERCALLWORK,
        BUSY_INCALL = src.BUSY_INCALL,
        BUSY_ONHOLD = src.BUSY_ONHOLD,
        BUSY_PREVIEW = src.BUSY_PREVIEW,
        CampaignId = src.CampaignId,
        CreatedOn = src.CreatedOn,
        Day = src.Day,
        DayOfWeek = src.DayOfWeek,
        Hour = src.Hour,
        Id = src.Id,
        IDLE_WAITING = src.IDLE_WAITING,
        Min = src.Min,
        Month = src.Month,
        NOT_READY = src.NOT_READY,
        NOT_READY_LOGIN = src.NOT_READY_LOGIN,
        ServiceId = src.ServiceId,
        SessionId = src.SessionId,
        TS = src.TS,
        Year = src.Year,
        IsDisposed = src.IsDisposed != 0,
      };
      // Same disposal guard as in the per-timeslot mapping.
      if (dest.IsDisposed)
      {
        dest.DisposedOn = src.DisposedOn;
      }
      return dest;
    }

    /// <summary>
    /// Identical to AppendToAgentPerformance: overwrites the same three fields.
    /// </summary>
    public static void DailyAppendToAgentPerformance(this ACT_AgentSessionView agent_session, AgentPerformance ag_perf)
    {
      ag_perf.AgentLogin = agent_session.AgentLogin;
      ag_perf.CurrentServiceId = agent_session.ServiceId;
      ag_perf.CurrentServiceName = agent_session.ServiceName;
    }
  }
}
