/*
 * The kind of entity a metric describes; 0, the default, means not defined.
 */
namespace Evolution.Presence.Query
{
    public enum MetricEntityType
    {
        ENotDefined = 0
        ,EAgentStatus = 1
        ,EQueueStatus = 2
    }
}
