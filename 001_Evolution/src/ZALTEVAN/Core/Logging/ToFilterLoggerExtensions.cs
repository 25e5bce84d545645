using System;
using System.Linq;
using JalveTix.Settings;
using System.Reactive.Linq;
using Minimod.PrettyPrint;

namespace ZALTEVAN.Core.Logging
{
    public static class ToFilterLoggerExtensions
    {
        /// <summary>
        /// Composes the logger with a filter without subscribing to anything.
        /// </summary>
        public static ILogger FilterWith(this ILogger logger, ILogEventFilter filter)
        {
            return new FilteredLogger(logger, filter);
        }

        /// <summary>
        /// Apply a filter that will mute all source configurations that haven't any change and execute the onChange delegate
        /// </summary>
        /// <param name="config_stream"></param>
        /// <param name="on_change">Delegate that will receive the new and old value of the source configuration whenever it changed</param>
        /// <returns></returns>
        public static IObservable<SourceConfig> WhenChanged(this IObservable<SourceConfig> config_stream, Action<SourceConfig, SourceConfig> on_change)
        {
            // One memo per call, so every subscription to the returned stream shares the same
            // last-seen value.
            Memo _memo = new Memo();

            return config_stream.Where(next => {
                try
                {
                    // Swaps in the new value first, so it becomes the stored value even when it is
                    // then suppressed.
                    var last = _memo.Interchange(next);

                    // The first non-null value always passes and reports a null old value.
                    if (last == null && next != null)
                    {
                        on_change(next, last);
                        return true;
                    }

                    // Only Name, LogLevel and IsEnabled are compared; a change to other members
                    // alone is suppressed.
                    if (next != null && last != null && next.Name == last.Name && next.LogLevel == last.LogLevel && next.IsEnabled == last.IsEnabled)
                    {
                        return false;
                    }

                    on_change(next, last);
                    return true;
                }
                catch (Exception) { }
                // If on_change throws, the exception is swallowed and the value still passes.
                return true;
            });
        }
    }

    internal class Memo
    {
        SourceConfig _last;

        object _lock = new object();
        public SourceConfig Interchange(SourceConfig next)
        {
            lock (_lock)
            {
                var r = _last;
                _last = next;

                return r;
            }
        }
    }
}
