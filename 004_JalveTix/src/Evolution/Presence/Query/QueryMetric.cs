/*
 * Query types for state-duration timeslots and time-series metrics. QueryTimeslot mirrors the
 * counter-metric queries, with a metric name in place of a filter string and no paging.
 * QueryAccumulatedTimeslot adds agent and service inclusion lists. QueryTimeMetric groups its
 * criteria into a time-range object and an activity object instead of flat fields.
 */
using System;
using System.Collections.Generic;
using JalveTix.Query;

namespace Evolution.Presence.Query
{
  public class QueryTimeslot : IQuery<IEnumerable<AgentSessionStateTimeslotDTO>>
  {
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
    public string MetricName { get; set; }
    public DateTime? FromCreatedOn { get; set; }
    public DateTime? ToCreatedOn { get; set; }

    public QueryTimeslot() { }
    public QueryTimeslot(string metric_name, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      MetricName = metric_name;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }
    public QueryTimeslot(string metric_name, long? service_id, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      MetricName = metric_name;
      ServiceId = service_id;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }
    public QueryTimeslot(string metric_name, long? service_id, long? campaign_id, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      MetricName = metric_name;
      ServiceId = service_id;
      CampaignId = campaign_id;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }
    /// <summary>
    /// As elsewhere, ids are added in service, campaign, agent order; SessionId and the calendar
    /// parts are set only through properties.
    /// </summary>
    public QueryTimeslot(string metric_name, long? service_id, long? campaign_id, long? agentId, DateTime? fromCreatedOn, DateTime? toCreatedOn)
    {
      MetricName = metric_name;
      ServiceId = service_id;
      CampaignId = campaign_id;
      AgentId = agentId;
      FromCreatedOn = fromCreatedOn;
      ToCreatedOn = toCreatedOn;
    }

  }

  /// <summary>
  /// Takes no constructor arguments; all criteria are assigned through properties after
  /// construction.
  /// </summary>
  public class QueryAccumulatedTimeslot : IQuery<IEnumerable<AgentSessionStateTimeslotAccumulatedItem_per_ag_ser_ses>>
  {
    public long? Hour { get; set; }
    public long? Min { get; set; }
    public int? DayOfWeek { get; set; }
    public int? Day { get; set; }
    public int? Month { get; set; }
    public int? Year { get; set; }
    public long? ServiceId { get; set; }
    public long? CampaignId { get; set; }
    public DateTime? FromCreatedOn { get; set; }
    public DateTime? ToCreatedOn { get; set; }

    public List<long> IncludedAgents { get; set; }
    public List<long> IncludedServices { get; set; }

    /// <summary>
    /// Both inclusion lists start empty rather than null, so callers can Add to them right away.
    /// </summary>
    public QueryAccumulatedTimeslot()
    {
      IncludedAgents = new List<long>();
      IncludedServices = new List<long>();
    }
  }

  /// <summary>
  /// Calendar parts and a creation-time range bundled for QueryTimeMetric; it holds the same set of
  /// fields as the flat properties on QueryTimeslot.
  /// </summary>
  public class TimeRangeFilterConditions
  {
    public DateTime? FromCreatedOn { get; set; }
    public DateTime? ToCreatedOn { get; set; }
    public long? Hour { get; set; }
    public long? Min { get; set; }
    public int? DayOfWeek { get; set; }
    public int? Day { get; set; }
    public int? Month { get; set; }
    public int? Year { get; set; }

    public TimeRangeFilterConditions() { }
  }
  /// <summary>
  /// Id criteria bundled for QueryTimeMetric; every one is nullable.
  /// </summary>
  public class ActivityFilterConditions
  {
    public long? SessionId { get; set; }
    public long? ServiceId { get; set; }
    public long? CampaignId { get; set; }
    public long? AgentId { get; set; }

    public ActivityFilterConditions() { }
  }
  public class QueryTimeMetric : IQuery<TimeseriesMetric>
  {
    public string MetricName { get; set; }
    public string Filters { get; set; }

    public ActivityFilterConditions ActivityFilter { get; set; }
    public TimeRangeFilterConditions TimeRangeFilter { get; set; }

    /// <summary>
    /// Unlike the metric-name constructor, this one leaves ActivityFilter and TimeRangeFilter null,
    /// so readers of a default-built query must handle null filters.
    /// </summary>
    public QueryTimeMetric() { }
    /// <summary>
    /// Creates both filter objects empty, so callers can set, for example,
    /// query.TimeRangeFilter.Hour without a null check.
    /// </summary>
    public QueryTimeMetric(string metric_name)
    {
      MetricName = metric_name;
      ActivityFilter = new ActivityFilterConditions();
      TimeRangeFilter = new TimeRangeFilterConditions();
    }
  }
}
