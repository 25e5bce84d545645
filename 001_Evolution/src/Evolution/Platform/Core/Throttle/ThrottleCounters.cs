/*
 * Counts units per string key over a sliding time window kept in memory. The repository maps each
 * key to an entry in a concurrent dictionary, and Add or Increment either create that entry with
 * its first sample or append a timestamped sample to it. Each entry holds its samples in a list
 * guarded by its own lock, drops samples older than Period on every add and read, and reports the
 * sum of the rest. CanBeDisposed reports whether an entry has gone three periods without an Add.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;

namespace Evolution.Platform.Core.Throttle
{
    public class ThrottleCountersSample
    {
        public int Value { get; protected set; }
        public DateTime WhenUtcTime { get; protected set; }

        public ThrottleCountersSample(int value)
        {
            this.Value = value;
            // The UTC timestamp taken at construction is the sample's only clock reading; Purge
            // compares it against UtcNow minus Period.
            this.WhenUtcTime = DateTime.UtcNow;
        }
    }

    public class ThrottleCountersEntry : IThrottleCounterReader
    {
        private List<ThrottleCountersSample> _values { get; set; }
        public TimeSpan Period { get; protected set; }
        public DateTime LastUpdatedOn { get; protected set; }

        private object _lock = new object();

        public ThrottleCountersEntry(TimeSpan period)
        { _values = new List<ThrottleCountersSample>();
            Period = period;
        }

        public bool CanBeDisposed()
        {   lock(_lock)
            {
                // LastUpdatedOn is set with local time and compared with local time here, unlike
                // the samples, which use UTC. Example: with Period 10 s, this returns true once
                // more than 30 s have passed since the last Add.
                return (LastUpdatedOn < DateTime.Now - TimeSpan.FromSeconds(3 * Period.TotalSeconds));
            }
        }

        public void Add(int add_value)
        { DateTime deadline = DateTime.UtcNow - Period;

            lock (_lock)
            {
                _values.Add(new ThrottleCountersSample(add_value));

                LastUpdatedOn = DateTime.Now;

                // Purge takes the same lock again; C# locks are re-entrant on the owning thread,
                // so this nested call does not block.
                Purge();
            }
        }

        public void Purge()
        { DateTime deadline = DateTime.UtcNow - Period;

            lock(_lock)
            {
                // A sample is dropped only when strictly older than the deadline. Example: with
                // Period 60 s, a sample stamped 12:00:00 survives until just after 12:01:00.
                _values.RemoveAll(it => it.WhenUtcTime < deadline);
            }
        }

        public int GetCounter()
        {
            lock (_lock)
            { Purge();
                // Returns the sum of the samples still inside the window, or 0 when none remain.
                return _values.Select(item => item.Value).Sum();
            }
        }
    }

    public class ThrottleCountersInmemoryRepository : IThrottleCounterRepository
    {
        public TimeSpan Period { get; protected set; }
        ConcurrentDictionary<string, ThrottleCountersEntry> _map;

        public ThrottleCountersInmemoryRepository(TimeSpan period)
        {
            Period = period;

            _map = new ConcurrentDictionary<string, ThrottleCountersEntry>();
        }

        public void Add(string key, int units)
        {
            // For a key seen for the first time, the entry is created with the first units already
            // recorded. An existing entry instead gets the units appended in place, and the same
            // object is returned.
            _map.AddOrUpdate(key, (k) => 
                {
                    ThrottleCountersEntry frame = new ThrottleCountersEntry(Period);

                    frame.Add(units);

                    return frame;
                },
                (k, item) =>
                {
                    item.Add(units);

                    return item;
                }
            );
        }

        public void AddSingle(string key)
        {
            Add(key, 1);
        }

        /// <summary>
        /// Returns null for a key that has no entry yet; it does not create one.
        /// </summary>
        public ThrottleCountersEntry GetThrottleCounterOf(string user_logon)
        { ThrottleCountersEntry frame = null;

            if (_map.TryGetValue(user_logon, out frame))
                return frame;

            return null;
        }

        public void Increment(string user_logon)
        {
            ThrottleCountersEntry frame = GetThrottleCounterOf(user_logon);

            // If another thread creates the entry between the lookup and this call, AddOrUpdate in
            // Add appends to that entry rather than replacing it.
            if (frame == null)
            { Add(user_logon, 1);
                return;
            }

            frame.Add(1);
        }
    }
}
