/*
 * Filters log events by a source config that can change while the program runs. The constructor
 * starts from an initial config and subscribes to a stream of configs. Each distinct config for
 * this source replaces the current one under a lock, and then an info line announces the change.
 * IsValid reads the current config under the same lock, and Dispose ends the subscription.
 */
using System;
using System.Reactive.Linq;
using Evolution.Platform.ReactiveExtensions;
using JalveTix.Settings;
using ZALTEVAN.Core.Logging.Extensions;

namespace ZALTEVAN.Core.Logging
{
    public class ReactiveLoggerFilter : ILogEventFilter, IDisposable
    {
        private SourceConfig _config;
        private IDisposable _subscription;
        private ILogger _logger;
        private String _name;
        private Object _filter_lock = new object(); 

        public ReactiveLoggerFilter(String name, SourceConfig initial_config, IObservable<SourceConfig> configs, ILogger logger)
        {
            _logger = logger.Safe();
            _name = name;
            _config = initial_config;

            // Names match ignoring case, but the distinct key uses the name as given, so "Http"
            // followed by "HTTP" counts as a change; the retry step gets 3 and a delay function
            // that returns one second for every attempt.
            _subscription = configs
                    // Should not happen, but keep it just in case
                    .Where(ch => String.Equals(ch.Name, _name, StringComparison.OrdinalIgnoreCase))

                    // Only distinct configs
                    .DistinctUntilChanged(it => String.Format("{0}.{1}.{2}.{3}", it.Name, it.IsEnabled, it.LogLevel, it.Filters))

                    .Do(ch => { lock (_filter_lock) { _config = ch; } })
                    .RetryWithBackoffStrategy<SourceConfig>(3, count => TimeSpan.FromSeconds(1))

                    .Subscribe(
                                // On next config parameter for source logger
                                ch => {
                                    // Runs after Do has stored the new config, so events checked
                                    // from this point on already use it.
                                    _logger.Info("***** Log filter changed for source [{0}/{1}]: {2}, level => {3}", 
                                                            ch.Name, _name, ch.IsEnabled ? 
                                                            "enabled" : " *DISABLED*", 
                                                            ch.LogLevel);
                                },

                                // On Error
                                err => { _logger.Error(String.Format("ReactiveLoggerFilter, SourceConfig observable reported an error: {0}", err.Message));
                                         _logger.Debug(String.Format("  {0}", err.ToString())); },

                                // On Completed
                                () => { });
         }

        public Boolean IsValid(LogEvent it)
        {
            lock (_filter_lock)
            {
                // With IsEnabled true and LogLevel 2, an event whose level casts to 2 or more
                // passes and one that casts to 1 is dropped; a disabled config drops every event.
                return _config.IsEnabled && (int)it.Level >= _config.LogLevel;
            }
        }

        public void Dispose()
        {
            _subscription.Dispose();
        }
    }
}
