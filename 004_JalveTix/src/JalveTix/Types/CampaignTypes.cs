namespace JalveTix.Types
{
    public enum CampaignState { PAUSED = 0, OPEN = 1 }
    /// <summary>
    /// The numeric suffix in each name matches its value, and values are spaced rather than
    /// contiguous.
    /// </summary>
    public enum ScheduledCallList { NO_PLAN_0 = 0, PLAN_SIST_1 = 1, PLAN_AG_10 = 10 }

    /// <summary>
    /// States are grouped in hundreds so the 100 to 102 range covers every paused variant.
    /// </summary>
    public enum ScheduledCallState
    {
        AVAILABLE = 0,
        PAUSED = 100, // paused by user
        PAUSED_101 = 101,// paused by system
        PAUSED_102 = 102,// paused by system
        OPEN = 200,
        FINISHED = 300 // no more attemps
    }


}
