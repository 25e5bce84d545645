using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using System.Threading.Tasks;

using GoCommando;
using ZALTEVAN.Core;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;
using JalveTix.Types.Platform.Matrix;
using Evolution.Platform.Core;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Core.Parameters;
using Evolution.Platform.Core.Runtime;
using Evolution.Platform.Matrix;
using Evolution.Platform.Registry;
using Evolution.Platform.Services;

namespace Evolution.Platform.Worker
{
    /// <summary>
    /// "server -path &lt;moduleFolder&gt; -config &lt;configName&gt;": reads the module descriptor
    /// &lt;moduleFolder&gt;/&lt;configName&gt;.json, sets up the container, builds every service of the
    /// module (IDependencyBuilder first, then IHostedServiceMain) and runs the hosted services until
    /// they end. ExitCode is the largest ReturnCode; 1 when the module cannot be loaded, a service
    /// fails or the run is stopped with Ctrl-C or SIGTERM.
    /// </summary>
    public class ServerCommand : ICommand
    {
        public string Path { get; set; }
        public string Config { get; set; }
        public int ExitCode { get; private set; }

        public void Run()
        {
            AssemblyLoadContext.Default.Resolving += FindModuleAssembly;
            try
            {
                ExitCode = RunModule();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(String.Format("worker: module {0} in {1} cannot run: {2}", Config, Path, ex.GetOriginalException().Message));
                ExitCode = 1;
            }
            finally
            {
                AssemblyLoadContext.Default.Resolving -= FindModuleAssembly;
            }
        }

        /// <summary>
        /// A module's assembly that the worker was not built with (a service's AssemblyName, or one
        /// that it uses): &lt;name&gt;.dll in the module folder, else in the worker's own folder.
        /// </summary>
        private Assembly FindModuleAssembly(AssemblyLoadContext context, AssemblyName name)
        {
            var file = new[] { System.IO.Path.GetFullPath(Path), AppContext.BaseDirectory }
                .Select(folder => System.IO.Path.Combine(folder, name.Name + ".dll"))
                .FirstOrDefault(File.Exists);
            return file == null ? null : context.LoadFromAssemblyPath(file);
        }

        private int RunModule()
        {
            var container_params = new ContainerParams(Path, Config, null, null, null);
            var descriptor = MatrixModuleDescriptorFactory.LoadFromFile(container_params.ConfigFullFileName, new ConsoleLogger());
            if (descriptor == null)
                throw new InvalidDataException(String.Format("{0} holds no module descriptor", container_params.ConfigFullFileName));

            var container = Configure.Begin()
                .Logging(l => UseLogger(l, descriptor, container_params))
                .Options(o => UseRegistry(o.GetConfigurer<IClusterProvider>(), descriptor.RegistryConnectionString, container_params.ContainerFolderFullPath))
                .Build();

            var logger = container.Resolve<ILogger>();
            logger.Info(String.Format("worker: module {0}, {1}", descriptor.ModuleName, container_params));

            using (var process_context = new ProcessContext(logger))
            {
                var metrics = new InProcessMetrics();
                var settings = new DictionarySettings(descriptor.Settings);
                var health = new BasicHealthController();
                container.Register<ProcessContext>(process_context);
                container.Register<IMetrics>(metrics);
                container.Register<ISettings>(settings);
                container.Register<IHealth>(health);
                container.Register<IHealthRepository>(health);
                var service_events = new ServiceEventsSubscriptions();
                container.Register<IServiceEvents>(service_events);
                container.Register<IServiceEventsNotifier>(service_events);
                container.UseNamedServicesCatalog(descriptor.ModuleName);
                Evolution.Platform.Core.ServiceLocator.ServiceLocator.Register(container);

                var instance_info = new ContainerInstanceInfo(Guid.NewGuid().ToString(), descriptor, health);
                var services = descriptor.Services ?? new MatrixServiceDescriptor[0];
                var runs = new List<Task<IMainResult>>();
                var created = new List<IDisposable>();
                NamedServicesHttpHost http_host = null;
                // Ends when every hosted service has ended, or on Ctrl-C or SIGTERM.
                var stop = new TaskCompletionSource<bool>();
                ConsoleCancelEventHandler on_cancel = (s, e) => { e.Cancel = true; stop.TrySetResult(true); };
                Console.CancelKeyPress += on_cancel;
                var on_term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, c => { c.Cancel = true; stop.TrySetResult(true); });
                try
                {
                    var contexts = services.Select(s => new ServiceHostContext(container, new DictionaryParameters(s.ServiceParameters), settings, metrics, instance_info)).ToArray();
                    var is_builder = new bool[services.Length];

                    // First pass: the dependency builders register what the hosted services need.
                    for (int i = 0; i < services.Length; i++)
                    {
                        var builder = Create<IDependencyBuilder>(services[i], contexts[i], logger);
                        if (builder != null)
                        {
                            is_builder[i] = true;
                            created.Add(builder);
                            builder.Apply(contexts[i]).Wait();
                        }
                    }

                    // Second pass: the hosted services run, each bounded by its Timeout when set.
                    for (int i = 0; i < services.Length; i++)
                    {
                        var main = Create<IHostedServiceMain>(services[i], contexts[i], logger);
                        if (main == null)
                        {
                            if (!is_builder[i])
                                runs.Add(TaskFailed.FromException<IMainResult>(new TypeLoadException(String.Format("no service {0} in {1}", services[i].ServiceName, services[i].AssemblyName))));
                            continue;
                        }
                        created.Add(main);
                        var run = main.Run(contexts[i].Parameters, contexts[i]);
                        runs.Add(services[i].Timeout.HasValue ? run.WaitAsync(services[i].Timeout.Value) : run);
                    }

                    // The catalog is served at BaseUri, its routes announced under the module name.
                    if (descriptor.BaseUri != null)
                    {
                        http_host = new NamedServicesHttpHost(container, descriptor.BaseUri, descriptor.ModuleName);
                        http_host.Start().Wait();
                    }
                }
                catch (Exception ex)
                {
                    runs.Add(TaskFailed.FromException<IMainResult>(ex));
                }

                try
                {
                    // A module that only serves named services runs until Ctrl-C or SIGTERM.
                    Task work = runs.Count == 0 && http_host != null ? new TaskCompletionSource<bool>().Task : Task.WhenAll(runs);
                    Task.WhenAny(work, stop.Task).Wait();
                }
                finally
                {
                    Console.CancelKeyPress -= on_cancel;
                    on_term.Dispose();
                }

                var return_codes = new List<long>();
                foreach (var run in runs)
                {
                    if (run.Status == TaskStatus.RanToCompletion)
                    {
                        return_codes.Add(run.Result.ReturnCode);
                    }
                    else
                    {
                        logger.Error(String.Format("worker: service {0}: {1}", run.Status, run.Exception == null ? "stopped" : run.Exception.GetOriginalException().Message));
                        return_codes.Add(1);
                    }
                }
                long exit_code = return_codes.DefaultIfEmpty(0).Max();

                http_host?.Dispose();
                foreach (var service in created)
                    service.Dispose();

                logger.Info(String.Format("worker: module {0} ends with {1}", descriptor.ModuleName, exit_code));
                return (int)exit_code;
            }
        }

        /// <summary>
        /// Console logging unless the descriptor sets LogLevel; then a rotating log file
        /// &lt;moduleFolder&gt;/logs/&lt;configName&gt;.log (the file name is not known from the code; the
        /// plainest one), with the descriptor's MaxLogNum/LogBytes or ContainerParams' defaults.
        /// </summary>
        private static void UseLogger(PlatformEnvironmentLoggerConfigurer l, MatrixModuleDescriptor descriptor, ContainerParams container_params)
        {
            if (!descriptor.LogLevel.HasValue)
            {
                l.Console();
                return;
            }
            var logs_filename = System.IO.Path.Combine(container_params.ContainerFolderFullPath, "logs", container_params.ConfigName + ".log");
            l.UseZaltevanComunLogger(logs_filename, descriptor.LogLevel.Value, true,
                descriptor.MaxLogNum ?? container_params.LogMaxFiles, descriptor.LogBytes ?? container_params.LogBytes);
        }

        /// <summary>
        /// The registry the descriptor's RegistryConnectionString names: http(s)://localhost:PORT is the
        /// simple registry, consul://localhost:PORT the Consul agent, file:///path or a relative path
        /// (from the module folder) a registry file. None given: the simple registry at its default port.
        /// </summary>
        private static void UseRegistry(StandardConfigurer<IClusterProvider> configurer, Uri registry, string module_folder)
        {
            if (registry == null)
                configurer.UseSimpleRegistry();
            else if (!registry.IsAbsoluteUri)
                configurer.UseConfigurationFile(System.IO.Path.Combine(module_folder, registry.OriginalString));
            else if (registry.IsFile)
                configurer.UseConfigurationFile(registry.LocalPath);
            else if (registry.Scheme == "consul")
                configurer.UseConsul(registry.Port);
            else if (registry.Scheme == Uri.UriSchemeHttp || registry.Scheme == Uri.UriSchemeHttps)
                configurer.UseSimpleRegistry(registry.Port);
            else
                throw new ArgumentException(String.Format("unknown registry {0}", registry));
        }

        /// <summary>
        /// Null when the service's class is not a T. The class is built with its constructor taking
        /// the service host context when it has one, else with its parameterless constructor.
        /// </summary>
        private static T Create<T>(MatrixServiceDescriptor service, IServiceHostContext context, ILogger logger) where T : class
        {
            var type = AssemblyLoader.GetTypes<T>(service.AssemblyName, service.ServiceName, logger).FirstOrDefault();
            if (type == null)
                return null;
            if (type.GetConstructor(new[] { typeof(IServiceHostContext) }) != null)
                return AssemblyLoader.LoadAndCreateInstance<T>(service.AssemblyName, service.ServiceName, context, logger);
            return AssemblyLoader.LoadAndCreateInstance<T>(service.AssemblyName, service.ServiceName, logger);
        }
    }
}
