/*
 * Defines the telemetry query and counter messages. A query request names a query type and a list
 * of specification strings, and is answered with named metrics whose values are dynamic. A counter
 * request lists metric names, and TelemetryCounters returns name/value pairs built fluently
 * through Set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evolution.Telemetry.V1
{
  public class TelemetryItem
  {
    public string Name { get; set; }
    /// <summary>
    /// Declared as dynamic, so member access on Value is resolved at run time and fails only when
    /// executed.
    /// </summary>
    public dynamic Value { get; set; }

    public TelemetryItem()
    {
    }
  }

  public class QueryTelemetryResponse
  {
    public List<TelemetryItem> Metrics { get; set; }

    public QueryTelemetryResponse()
    {
      Metrics = new List<TelemetryItem>();
    }
  }

  public class QueryTelemetryRequest
  {
    public string QueryType { get; set; }
    public List<string> Specifications { get; set; }

    public QueryTelemetryRequest()
    {
      Specifications = new List<string>();
    }
  }

  public class QueryTelemetryService
  {
    public QueryTelemetryService()
    {
    }
  }

  public class GetTelemetryCountersNamesRequest
  {
    public GetTelemetryCountersNamesRequest()
    {
    }
  }

  public class GetTelemetryCountersRequest
  {
    public List<string> MetricNames { get; set; }

    public GetTelemetryCountersRequest()
    {
      MetricNames = new List<string>();
    }

    /// <summary>
    /// Materialises the sequence into a new list; a null names argument throws
    /// ArgumentNullException.
    /// </summary>
    public GetTelemetryCountersRequest(IEnumerable<string> names)
    {
      MetricNames = names.ToList();
    }

    /// <summary>
    /// Lets callers pass names inline; with no arguments it yields an empty list, and an explicit
    /// null array throws in ToList.
    /// </summary>
    public GetTelemetryCountersRequest(params string[] names)
    {
      MetricNames = names.ToList();
    }
  }

  public class TelemetryCounters
  {
    /// <summary>
    /// A list of pairs rather than a dictionary, so it keeps insertion order and allows repeated
    /// names.
    /// </summary>
    public List<KeyValuePair<string, Int64>> Metrics { get; set; }

    public TelemetryCounters()
    {
      Metrics = new List<KeyValuePair<string, Int64>>();
    }

    /// <summary>
    /// Appends the pair and returns the same instance for chaining; for example,
    /// Set("a",1).Set("a",2) leaves two entries named "a".
    /// </summary>
    public TelemetryCounters Set(string metric_name, Int64 value)
    {
      Metrics.Add(new KeyValuePair<string, long>(metric_name, value));
      return this;
    }
  }
}
