/*
 * Wraps an IService in a decorator that creates its three metrics once, when it is built. Each
 * Apply then updates them while the call itself, and later the disposal, go to the wrapped
 * service.
 */
using System;
using System.Threading.Tasks;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;

namespace Evolution.Platform.Core.Metrics
{
    public static class MetricsServiceExtensions
    {
        /// <summary>
        /// Counts the calls ("name.requests") and failures ("name.errors") of the service and times
        /// each call ("name.latency"); failures are traced and passed on unchanged.
        /// </summary>
        public static IService<T, R> WithMeasurements<T, R>(this IService<T, R> service, string name, IMetrics metrics, ILogger logger)
        {
            return new MeasuredService<T, R>(service, name, metrics, logger);
        }

        private class MeasuredService<T, R> : IService<T, R>
        {
            private readonly IService<T, R> _service;
            private readonly string _name;
            private readonly ILogger _logger;
            private readonly ICounter _requests;
            private readonly ICounter _errors;
            private readonly IHistogram _latency;

            public MeasuredService(IService<T, R> service, string name, IMetrics metrics, ILogger logger)
            {
                _service = service;
                _name = name;
                _logger = logger;
                // The names pass through the metrics' own prefix, so with a context "a" and the
                // name "svc", InProcessMetrics registers "a.svc.requests". Two wrappers with the
                // same name on one registry share these counters.
                _requests = metrics.CreateCounter(name + ".requests");
                _errors = metrics.CreateCounter(name + ".errors");
                _latency = metrics.CreateHistogram(name + ".latency");
            }

            public async Task<R> Apply(T req)
            {
                // Counted before the call, so failed calls are counted too, and requests minus
                // errors gives the successes.
                _requests.Incr();
                // The using block ends only after the await completes or throws, so latency covers
                // the whole asynchronous call, failures included.
                using (_latency.StartCrono())
                {
                    try
                    {
                        return await _service.Apply(req);
                    }
                    catch (Exception e)
                    {
                        _errors.Incr();
                        // With a null logger, failures are only counted.
                        if (_logger != null)
                            _logger.Trace(string.Format("{0}: call failed: {1}", _name, e.GetOriginalException().Message));
                        throw;
                    }
                }
            }

            public void Dispose()
            {
                // The wrapper disposes the service it wraps, so it should not be disposed
                // separately as well.
                _service.Dispose();
            }
        }
    }
}
