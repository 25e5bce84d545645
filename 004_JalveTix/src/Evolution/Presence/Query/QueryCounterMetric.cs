/*
 * Two paged query types for agent state-duration counters, one returning per-timeslot rows and one
 * returning daily rows. They carry identical fields. Their constructors set only the filter
 * string, the creation-time range and a growing prefix of service, campaign and agent ids. The
 * calendar parts, session id and StartRow are left for callers to set through properties.
 */
using System;
using System.Collections.Generic;
using JalveTix.Query;

namespace Evolution.Presence.Query
{
  /// <summary>
  /// Per-timeslot counter query; StartRow is the only paging field it declares.
  /// </summary>
  public class QueryAgentCounterMetric : IQuery<IEnumerable<AgentSessionStateTimeslotDTO>>, IPagedQuery
  {
    public string Filters { get; set; }
    public long? Hour { get; set; }
    public long? Min { get; set; }
    public int? DayOfWeek { get; set; }
    public int? Day { get; set; }
    public int? Month { get; set; }
    public int? Year { get; set; }
    public long? SessionId { get; set; }
    public long? ServiceId { get; set; }
    public long? CampaignId { get; set; }
    public long? AgentId { get; set; }

    public DateTime? FromCreatedOn { get; set; } 
    public DateTime? ToCreatedOn { get; set; }
    /// <summary>
    /// No constructor sets StartRow, so paging stays null until a caller assigns it.
    /// </summary>
    public long? StartRow { get; set; }

    public QueryAgentCounterMetric() { }
    public QueryAgentCounterMetric(string filters, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      this.Filters = filters;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }
    /// <summary>
    /// Overloads add ids in a fixed order: service, then campaign, then agent. To filter by agent
    /// alone, pass null for the earlier ids or use the parameterless constructor and set AgentId
    /// directly.
    /// </summary>
    public QueryAgentCounterMetric(string filters, long? service_id, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      this.Filters = filters;
      ServiceId = service_id;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }
    public QueryAgentCounterMetric(string filters, long? service_id, long? campaign_id, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      this.Filters = filters;
      ServiceId = service_id;
      CampaignId = campaign_id;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }
    public QueryAgentCounterMetric(string filters, long? service_id, long? campaign_id, long? agentId, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      this.Filters = filters;
      ServiceId = service_id;
      CampaignId = campaign_id;
      AgentId = agentId;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }
  }
  /// <summary>
  /// Differs from QueryAgentCounterMetric only in its result type; the two share no base, so a
  /// field added to one is absent from the other.
  /// </summary>
  public class QueryDailyAgentCounterMetric : IQuery<IEnumerable<DailyAgentSessionStateTimeslotDTO>>, IPagedQuery
  {
    public string Filters { get; set; }
    public long? Hour { get; set; }
    public long? Min { get; set; }
    public int? DayOfWeek { get; set; }
    public int? Day { get; set; }
    public int? Month { get; set; }
    public int? Year { get; set; }
    public long? SessionId { get; set; }
    public long? ServiceId { get; set; }
    public long? CampaignId { get; set; }
    public long? AgentId { get; set; }

    public DateTime? FromCreatedOn { get; set; }
    public DateTime? ToCreatedOn { get; set; }
    public long? StartRow { get; set; }

    public QueryDailyAgentCounterMetric() { }
    /// <summary>
    /// Each overload here matches one in QueryAgentCounterMetric argument for argument.
    /// </summary>
    public QueryDailyAgentCounterMetric(string filters, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      this.Filters = filters;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }
    public QueryDailyAgentCounterMetric(string filters, long? service_id, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      this.Filters = filters;
      ServiceId = service_id;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }
    public QueryDailyAgentCounterMetric(string filters, long? service_id, long? campaign_id, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      this.Filters = filters;
      ServiceId = service_id;
      CampaignId = campaign_id;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }
    public QueryDailyAgentCounterMetric(string filters, long? service_id, long? campaign_id, long? agentId, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      this.Filters = filters;
      ServiceId = service_id;
      CampaignId = campaign_id;
      AgentId = agentId;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }        
  }
}
