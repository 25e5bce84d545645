using System;

namespace Evolution.Platform.Core.Metrics
{
    /// <summary>
    /// Named measurements. Context gives a child whose names are prefixed with the context name
    /// ("a.b.counter").
    /// </summary>
    public interface IMetrics
    {
        IMetrics Context(string name);
        ICounter CreateCounter(string name);
        IHistogram CreateHistogram(string name);
        void CreateGauge(string name, Func<double> value);
    }

    public interface ICounter
    {
        void Incr();
    }

    public interface IHistogram
    {
        /// <summary>
        /// Starts timing; disposing the result records the elapsed time.
        /// </summary>
        IDisposable StartCrono();
    }
}
