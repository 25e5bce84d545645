/*
 * Wraps a service call with debug logging around the activity id. When the request type implements
 * IHaveActivityIdGetter, the request's id is copied into Trace.CorrelationManager before the inner
 * service runs. The FINALLY log is attached to the returned task and fires after it completes.
 */
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Evolution.Platform.Core
{
    public class ProfileFilter<T, R> : Filter<T, R, T, R>, IDisposable
    {
        ILogger _logger;

        public ProfileFilter(ILogger logger)
        {
            this._logger = logger;
        }

        public Task<R> Apply(T req, IService<T, R> service)
        {
            Guid activity_id = Guid.Empty;
            // The test uses the static type T, not req's runtime type, so a request typed as a
            // base without the interface skips this block.
            if (typeof(IHaveActivityIdGetter).IsAssignableFrom(typeof(T)))
            {
                var hasActivityId = (req as IHaveActivityIdGetter);
                activity_id = hasActivityId.GetActivityId();
                Trace.CorrelationManager.ActivityId = activity_id;

                _logger.Debug("START ActivityId {0}, {1}, {2} ", activity_id, Trace.CorrelationManager.ActivityId, req.ToString());
            }

            var ret = service.Apply(req)
                                 .Finally(() =>
                                {
                                    // The null check keeps the closing log from throwing when the
                                    // request was null.
                                    var reqStr = (req == null) ? "null" : req.ToString();
                                    // Logs the captured id next to the ambient one at completion,
                                    // which shows whether the ambient id changed during the call.
                                    _logger.Debug("FINALLY ActivityId {0}, {1}, {2} ", activity_id, Trace.CorrelationManager.ActivityId, reqStr);
                                });

            return ret;
        }

        public void Dispose()
        {
        }
    }
}
