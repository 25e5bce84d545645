/*
 * Every instance made from one root shares a single Registry: Context only makes a new view on it
 * with a longer prefix. The Create methods turn a short name into a full name through FullName and
 * look it up there. GetCounter, GetHistogram, GetGauge and Snapshot read the registry back by full
 * name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Evolution.Platform.Core.Metrics
{
    /// <summary>
    /// Metrics kept in this process: counters count, histograms keep count/total/min/max of the
    /// timed spans (milliseconds), gauges are read when asked. A context and its root share one
    /// registry; the same full name gives the same counter or histogram.
    /// </summary>
    public class InProcessMetrics : IMetrics
    {
        /// <summary>
        /// The same object for the root and every context made from it, so a counter made in a
        /// context can be read by its full name from the root.
        /// </summary>
        private readonly Registry _registry;
        private readonly string _prefix;

        public InProcessMetrics() : this(new Registry(), null)
        {
        }

        private InProcessMetrics(Registry registry, string prefix)
        {
            _registry = registry;
            _prefix = prefix;
        }

        private string FullName(string name)
        {
            // For example, the root has a null prefix, so FullName("a") is "a".
            // Context("a").Context("b") has the prefix "a.b", so CreateCounter("c") there
            // registers "a.b.c".
            return string.IsNullOrEmpty(_prefix) ? name : _prefix + "." + name;
        }

        public IMetrics Context(string name)
        {
            return new InProcessMetrics(_registry, FullName(name));
        }

        public ICounter CreateCounter(string name)
        {
            // GetOrAdd hands back the counter already stored under the name, so two callers
            // creating "x" increment the same counter.
            return _registry.Counters.GetOrAdd(FullName(name), n => new Counter());
        }

        public IHistogram CreateHistogram(string name)
        {
            return _registry.Histograms.GetOrAdd(FullName(name), n => new Histogram());
        }

        public void CreateGauge(string name, Func<double> value)
        {
            // Unlike counters and histograms, a later CreateGauge for the same full name replaces
            // the earlier delegate.
            _registry.Gauges[FullName(name)] = value;
        }

        /// <summary>
        /// Current value of a counter by full name; 0 when it was never created.
        /// </summary>
        public long GetCounter(string full_name)
        {
            Counter c;
            return _registry.Counters.TryGetValue(full_name, out c) ? c.Count : 0;
        }

        public Histogram GetHistogram(string full_name)
        {
            Histogram h;
            return _registry.Histograms.TryGetValue(full_name, out h) ? h : null;
        }

        public double? GetGauge(string full_name)
        {
            Func<double> g;
            // The delegate runs at read time, so an exception it throws reaches the caller.
            return _registry.Gauges.TryGetValue(full_name, out g) ? g() : (double?)null;
        }

        /// <summary>
        /// Every counter, histogram count and gauge value by full name.
        /// </summary>
        public IDictionary<string, double> Snapshot()
        {
            // Keys come out sorted. A histogram gives only its count here. If a counter, a
            // histogram and a gauge share a full name, the later loop overwrites the earlier one,
            // so the gauge wins.
            var r = new SortedDictionary<string, double>();
            foreach (var c in _registry.Counters) r[c.Key] = c.Value.Count;
            foreach (var h in _registry.Histograms) r[h.Key] = h.Value.Count;
            foreach (var g in _registry.Gauges) r[g.Key] = g.Value();
            return r;
        }

        private class Registry
        {
            public readonly ConcurrentDictionary<string, Counter> Counters = new ConcurrentDictionary<string, Counter>();
            public readonly ConcurrentDictionary<string, Histogram> Histograms = new ConcurrentDictionary<string, Histogram>();
            public readonly ConcurrentDictionary<string, Func<double>> Gauges = new ConcurrentDictionary<string, Func<double>>();
        }

        public class Counter : ICounter
        {
            private long _count;
            public long Count { get { return Interlocked.Read(ref _count); } }
            public void Incr() { Interlocked.Increment(ref _count); }
        }

        public class Histogram : IHistogram
        {
            private readonly object _lock = new object();
            public long Count { get; private set; }
            public double TotalMs { get; private set; }
            public double MinMs { get; private set; }
            public double MaxMs { get; private set; }

            public void Record(double ms)
            {
                // The lock keeps the four values consistent when several threads record at once.
                lock (_lock)
                {
                    // While Count is 0, the first span sets both min and max. For example,
                    // recording 5 then 3 gives Min 3, Max 5, Count 2 and Total 8.
                    MinMs = Count == 0 ? ms : Math.Min(MinMs, ms);
                    MaxMs = Count == 0 ? ms : Math.Max(MaxMs, ms);
                    Count++;
                    TotalMs += ms;
                }
            }

            public IDisposable StartCrono()
            {
                return new Crono(this);
            }

            private class Crono : IDisposable
            {
                private readonly Histogram _owner;
                /// <summary>
                /// Starts when the Crono is made, that is at StartCrono, so the span runs from
                /// there to Dispose.
                /// </summary>
                private readonly Stopwatch _sw = Stopwatch.StartNew();
                private int _done;

                public Crono(Histogram owner) { _owner = owner; }

                public void Dispose()
                {
                    // Only the first Dispose records; a second one finds _done already 1, so each
                    // span is counted once.
                    if (Interlocked.Exchange(ref _done, 1) == 0)
                        _owner.Record(_sw.Elapsed.TotalMilliseconds);
                }
            }
        }
    }
}
