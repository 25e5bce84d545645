/*
 * Query returning metric descriptors (identifier plus entity type), with name-prefix,
 * name-substring and entity-type criteria, any of which may be left null.
 */
using System.Collections.Generic;
using JalveTix.Query;

namespace Evolution.Presence.Query
{
  public class MetricDescriptor
  {
    public string Identifier { get; set; }
    public MetricEntityType EntityType { get; set; }
  }
  public class GetAvailableMetricsQuery : IQuery<IEnumerable<MetricDescriptor>>
  {
    public string NameStartingWith { get; set; }
    public string NameContains { get; set; }
    public MetricEntityType? OfType { get; set; }
  }
}
