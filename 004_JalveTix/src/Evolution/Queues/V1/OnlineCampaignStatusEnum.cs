/*
 * Online campaign state; 0, the default value, is Unknown.
 */
namespace Evolution.Queues.V1
{
    public enum OnlineCampaignStatusEnum
    {
        Unknown = 0
        ,Available = 1
        ,QueueSaturated = 2
        ,Closed = 3
    }
}
