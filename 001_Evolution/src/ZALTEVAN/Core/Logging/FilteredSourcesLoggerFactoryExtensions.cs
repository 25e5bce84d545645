/*
 * Shortcuts for reaching the named area loggers, either straight from the Funq container or
 * through an ILoggerFactory. The container shortcuts find a logger only after a
 * FilteredSourcesLoggerFactory has been constructed against that container, because its
 * constructor registers the named entries. UseFilteredLoggerFactory only registers the factory,
 * which gets built the first time ILoggerFactory is resolved.
 */
using System;
using Evolution.Platform.Core.IoC.Funq;
using JalveTix.Settings;
using System.Reactive.Linq;

namespace ZALTEVAN.Core.Logging
{
    public static class FilteredSourcesLoggerFactoryExtensions
    {
        public static ILogger GetLoggerFor(this Container c, string name)
        {
            // Resolves whatever ILogger is registered under name, with no fallback to the unnamed
            // logger, unlike Create<T>.
            return c.ResolveNamed<ILogger>(name);
        }

        public static ILogger GetLoggerForAuthenticationAndAuthorization(this Container c)
        {
            return c.ResolveNamed<ILogger>(DiagnosticsAreaNames.AuthenticationAndAuthorization);
        }
        public static ILogger GetLoggerForHttp(this Container c)
        {
            return c.ResolveNamed<ILogger>(DiagnosticsAreaNames.Http);
        }

        public static ILogger GetLoggerForLoadBalancer(this Container c)
        {
            return c.ResolveNamed<ILogger>(DiagnosticsAreaNames.LoadBalancer);
        }
        public static ILogger GetLoggerForRegistry(this Container c)
        {
            return c.ResolveNamed<ILogger>(DiagnosticsAreaNames.Registry);
        }

        public static ILogger GetLoggerForXML(this Container c)
        {
            return c.ResolveNamed<ILogger>(DiagnosticsAreaNames.XML);
        }
        
        public static void UseFilteredLoggerFactory(this Container container, IObservable<Diagnostics> diagnostics_configs)
        {
            // The factory takes the container's unnamed ILogger, so an ILogger must be registered
            // before ILoggerFactory is first resolved.
            container.Register<ILoggerFactory>(c => new FilteredSourcesLoggerFactory(c, c.Resolve<ILogger>(), diagnostics_configs));
        }

        public static ILogger ForAuthenticationAndAuthorization(this ILoggerFactory c)
        {
            // Each For method goes through Create, so it returns the logger the factory registered
            // for that area name.
            return c.Create(DiagnosticsAreaNames.AuthenticationAndAuthorization);
        }

        public static ILogger ForHttp(this ILoggerFactory c)
        {
            return c.Create(DiagnosticsAreaNames.Http);
        }

        public static ILogger ForLoadBalancer(this ILoggerFactory c)
        {
            return c.Create(DiagnosticsAreaNames.LoadBalancer);
        }
        public static ILogger ForRegistry(this ILoggerFactory c)
        {
            return c.Create(DiagnosticsAreaNames.Registry);
        }
        
        public static ILogger ForXML(this ILoggerFactory c)
        {
            return c.Create(DiagnosticsAreaNames.XML);
        }
        
        public static ILogger ForTelemetry(this ILoggerFactory c)
        {
            return c.Create(DiagnosticsAreaNames.Telemetry);
        }
    }
}
