/*
 * Query types for agent sessions: those tied to a service, all sessions including closed ones, and
 * today's sessions. Others cover per-session and per-day accumulated durations and per-service
 * status counts. The three session-list queries share the same id, status, filter-string and
 * StartRow fields. Only CurrentAgentSessionsQuery derives from another of them; the rest are
 * separate types.
 */
using System;
using System.Collections.Generic;
using JalveTix.Query;

namespace Evolution.Presence.Query
{
  // sessions started by agent connected to the given service
  public class SessionsConnectedToService : IQuery<IEnumerable<AgentSessionDTO>>, IPagedQuery
  {
    public long? ServiceId { get; set; }
    public long? AgentId { get; set; }
    public string Status { get; set; }
    // mongodb-like filter conditions
    public string Filters { get; set; }
    // optional pagination support
    public long? StartRow { get; set; }

    public SessionsConnectedToService() { }
    public SessionsConnectedToService(long? service_id) 
    {
      ServiceId = service_id;
    }
    public SessionsConnectedToService(long? service_id, long? agent_id)
    {
      ServiceId = service_id;
      AgentId = agent_id;
    }
    /// <summary>
    /// Constructors set a growing prefix of service, agent and status; Filters is set only through
    /// the property or the copy constructor.
    /// </summary>
    public SessionsConnectedToService(long? service_id, long? agent_id, string status)
    {
      ServiceId = service_id;
      AgentId = agent_id;
      Status = status;
    }
    /// <summary>
    /// Copies the filter fields but not StartRow, so the copy's paging starts null.
    /// </summary>
    public SessionsConnectedToService(SessionsConnectedToService other)
    {
      ServiceId = other.ServiceId;
      AgentId = other.AgentId;
      Status = other.Status;
      Filters = other.Filters;
    }       
  }

  // all sessions (that are still available) started by agent connected to the given service
  public class CurrentAgentSessionsQuery : SessionsConnectedToService 
  {
    /// <summary>
    /// Adds no fields, and its constructors forward to the base ones; it can be passed anywhere a
    /// SessionsConnectedToService is expected, but it has no copy constructor of its own.
    /// </summary>
    public CurrentAgentSessionsQuery() { }
    public CurrentAgentSessionsQuery(long? service_id) : base(service_id) {}
    public CurrentAgentSessionsQuery(long? service_id, long? agent_id) : base(service_id, agent_id) {}
    public CurrentAgentSessionsQuery(long? service_id, long? agent_id, string status) : base(service_id, agent_id, status) {}        
  }

  // sessions including closed started by agent connected to the given service
  public class AllAgentSessionsQuery : IQuery<IEnumerable<AgentSessionDTO>>, IPagedQuery
  {
    public long? ServiceId { get; set; }
    public long? AgentId { get; set; }
    public string Status { get; set; }
    // mongodb-like filter conditions
    public string Filters { get; set; }
    // optional pagination support
    public long? StartRow { get; set; }
    /// <summary>
    /// Has the same fields as SessionsConnectedToService but no type relation to it, so neither can
    /// be passed where the other is expected.
    /// </summary>
    public AllAgentSessionsQuery() { }
    public AllAgentSessionsQuery(long? service_id) 
    {
      ServiceId = service_id;
    }
    public AllAgentSessionsQuery(long? service_id, long? agent_id)
    {
      ServiceId = service_id;
      AgentId = agent_id;
    }
    public AllAgentSessionsQuery(long? service_id, long? agent_id, string status)
    {
      ServiceId = service_id;
      AgentId = agent_id;
      Status = status;
    }
  }

  public class AgentSessionAccumulatedTimeSpanQuery : IQuery<AgentSessionAccumulatedTimeSpanDTO> 
  {
    public long SessionId { get; set; }

    /// <summary>
    /// SessionId is non-nullable and there is no parameterless constructor, so every query names
    /// exactly one session.
    /// </summary>
    public AgentSessionAccumulatedTimeSpanQuery(long sessionId)
    {
      SessionId = sessionId;
    }
  }

  public class DailyAgentSessionAccumulatedTimeSpanQuery : IQuery<DailyAgentSessionAccumulatedTimeSpanDTO>
  {
    public long AgentId { get; set; }
    public long ServiceId { get; set; }
    public DateTime Date { get; set; }

    public DailyAgentSessionAccumulatedTimeSpanQuery(long agentId, long serviceId)
    {
      AgentId = agentId;
      ServiceId = serviceId;
      // DateTime.Today is the local machine's date at midnight, with Kind Local rather than a UTC
      // date; callers who want another day overwrite Date after construction.
      Date = DateTime.Today;
    }
  }

  // sessions started by agent today
  public class TodayAgentSessionsQuery : IQuery<IEnumerable<AgentSessionDTO>>, IPagedQuery
  {
    public long? ServiceId { get; set; }
    public long? AgentId { get; set; }
    public string Status { get; set; }
    // mongodb-like filter conditions
    public string Filters { get; set; }
    // optional pagination support
    public long? StartRow { get; set; }
    public TodayAgentSessionsQuery() { }
    public TodayAgentSessionsQuery(long? service_id)
    {
      ServiceId = service_id;
    }
    public TodayAgentSessionsQuery(long? service_id, long? agent_id)
    {
      ServiceId = service_id;
      AgentId = agent_id;
    }
    public TodayAgentSessionsQuery(long? service_id, long? agent_id, string status)
    {
      ServiceId = service_id;
      AgentId = agent_id;
      Status = status;
    }       
  }

  /// <summary>
  /// One result row: how many sessions of a service are in a given status.
  /// </summary>
  public class SessionStatusCounters
  {
    public long ServiceId { get; set; }
    public string Status { get; set; }
    public long Count { get; set; }
  }

  public class QuerySessionStatusCountersOfAgent : IQuery<IEnumerable<SessionStatusCounters>>
  {
    /// <summary>
    /// With protected setters, code outside a subclass can supply values only through the
    /// two-argument constructor; the parameterless one leaves both null.
    /// </summary>
    public long? ServiceId { get; protected set; }
    public string Status { get; protected set; }

    public QuerySessionStatusCountersOfAgent() { }
    public QuerySessionStatusCountersOfAgent(long? service_id, string status)
    {
      this.ServiceId = service_id;
      this.Status = status;
    }
  }
}
