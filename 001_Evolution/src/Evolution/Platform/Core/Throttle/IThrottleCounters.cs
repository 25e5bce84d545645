namespace Evolution.Platform.Core.Throttle
{
    /// <summary>
    /// Reads a sliding-window counter.
    /// </summary>
    public interface IThrottleCounterReader
    {
        int GetCounter();
    }

    /// <summary>
    /// Sliding-window counters by key (e.g. a user logon).
    /// </summary>
    public interface IThrottleCounterRepository
    {
        void Add(string key, int units);
        void AddSingle(string key);
        void Increment(string user_logon);
        ThrottleCountersEntry GetThrottleCounterOf(string user_logon);
    }
}
