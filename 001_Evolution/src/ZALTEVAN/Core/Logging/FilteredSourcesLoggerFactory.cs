/*
 * Builds filtered loggers per diagnostics area in a Funq container, with filters that follow a
 * stream of diagnostics settings. The constructor registers the given logger as the container's
 * unnamed ILogger, then, for each area name, registers a named ReactiveLoggerFilter and a named
 * FilteredLogger over it, both reused within the container. Create looks loggers up by those
 * names, and Dispose ends the subscriptions of every filter built so far.
 */
using System;
using System.Linq;
using JalveTix.Settings;
using Evolution.Platform.Core.IoC.Funq;
using System.Reactive.Linq;
using Evolution.Platform.ReactiveExtensions;

namespace ZALTEVAN.Core.Logging
{
    public class FilteredSourcesLoggerFactory : ILoggerFactory, IDisposable
    {
        private ILogger _logger;
        private Container _builder;
        private IObservable<Diagnostics> _diagnostics_config;
        private readonly System.Collections.Generic.List<IDisposable> _filters = new System.Collections.Generic.List<IDisposable>();

        public FilteredSourcesLoggerFactory(Container container, ILogger logger, IObservable<Diagnostics> diagnostics_config)
        {
            _logger = logger;
            _diagnostics_config = diagnostics_config;
            _builder = container;

            // The filter lambdas below resolve their logger from this unnamed registration when
            // they run.
            _builder.Register(_logger)
                    ;

            RegisterNamedSource(DiagnosticsAreaNames.AuthenticationAndAuthorization);
            RegisterNamedSource(DiagnosticsAreaNames.Http);
            RegisterNamedSource(DiagnosticsAreaNames.LoadBalancer);
            RegisterNamedSource(DiagnosticsAreaNames.Registry);
            RegisterNamedSource(DiagnosticsAreaNames.SQL);
            RegisterNamedSource(DiagnosticsAreaNames.XML);
            RegisterNamedSource(DiagnosticsAreaNames.Telemetry);
        }

        private void RegisterNamedSource(string source_name)
        {
            _builder.Register<ILogEventFilter>(source_name, c =>
            {
                // For each Diagnostics value, picks the first source config whose name matches
                // source_name ignoring case; when none matches, a new SourceConfig for that name
                // is used, so an update that drops a source still yields a value.
                var filter_stream = from diag in _diagnostics_config
                                    let matchs = from source_config in diag.LoggerConfig.Sources
                                                 where source_config.Name.Equals(source_name, StringComparison.OrdinalIgnoreCase)
                                                 select source_config
                                    select matchs.ToList().DefaultIfEmpty(new SourceConfig(source_name)).First()
                                    ;

                // The filter starts from a fresh SourceConfig for the name until the stream emits;
                // the container reuse means this lambda runs at most once per container.
                var filter = new ReactiveLoggerFilter(source_name, new SourceConfig(source_name), filter_stream, c.Resolve<ILogger>())
                        ;
                // Tracked so Dispose can end the subscription; the list is locked both here and in
                // Dispose.
                lock (_filters) _filters.Add(filter);
                return filter;
            }).ReusedWithin(ReuseScope.Container);

            _builder.Register<ILogger>(source_name, c =>
            {
                // Each named logger writes to the factory's base logger through the filter
                // registered under the same name.
                return new FilteredLogger(_logger, c.ResolveNamed<ILogEventFilter>(source_name));
            })
            .ReusedWithin(ReuseScope.Container)
            ;
        }

        public ILogger Create(string source_name)
        {
            // A name with no registration fails in the container instead of returning null;
            // Create<T> uses TryResolveNamed to avoid that.
            return _builder.ResolveNamed<ILogger>(source_name);
        }

        /// <summary>
        /// Creates a default standard ILogger with source based on T class name
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public ILogger Create<T>()
        {
            // A class whose name matches no registered source name gets the unfiltered base
            // logger.
            return _builder.TryResolveNamed<ILogger>(typeof(T).Name) ?? _logger;
        }

        /// <summary>
        /// Disposes the filters this factory built, ending their configuration subscriptions; the
        /// container belongs to the caller and stays usable.
        /// </summary>
        public void Dispose()
        {
            lock (_filters)
            {
                foreach (var filter in _filters)
                    filter.Dispose();
                _filters.Clear();
            }
        }
    }
}
