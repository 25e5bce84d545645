/*
 * Tests the hosting setup. Configure builds a container, and ServiceHostContext takes its logger
 * and service-discovery provider from it. Parameters and settings read values by type.
 * ProcessRunnerService runs an external command, taking the exit code and close timeout from its
 * parameters. Each test writes its registry file into a fresh temp directory, so runs share no
 * files; the process tests start sh and sleep, so those commands must exist on the machine.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Evolution.Platform;
using Evolution.Platform.Core;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Core.Parameters;
using Evolution.Platform.Core.Runtime;
using Evolution.Platform.Registry;
using Evolution.Platform.Registry.FileStorageProvider;
using Xunit;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.ServiceDiscovery;

namespace Evolution.Tests.Platform.Hosting
{
    public class HostingTests
    {
        /// <summary>
        /// Each call creates a new, uniquely named directory under the system temp path and returns
        /// a path inside it; the file itself is not created here.
        /// </summary>
        private static string TempFile(string name)
        {
            var dir = Path.Combine(Path.GetTempPath(), "evo-hosting-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void Configure_registers_what_the_service_host_context_resolves()
        {
            var registry = TempFile("registry.json");
            var container = Configure.Begin()
                .Logging(l => l.Console())
                .Options(o => o.GetConfigurer<IClusterProvider>().UseConfigurationFile(registry))
                .Build();

            // The context's Logger is the same instance the container resolves, as the next
            // assertions check.
            var ctx = new ServiceHostContext(container, new DictionaryParameters(null), new DictionarySettings(null), new InProcessMetrics(), null);

            Assert.IsType<ConsoleLogger>(ctx.Logger);
            Assert.Same(ctx.Logger, container.Resolve<ILogger>());
            Assert.IsType<FileStorageRegistryProvider>(ctx.ServiceDiscovery);
            // By this point the registry file named in the options exists on disk.
            Assert.True(File.Exists(registry));

            var own = new RecordingLogger();
            // Configure.Begin(container) reconfigures an existing container. The later Logging
            // registration replaces the console logger for new contexts, even when parameters,
            // settings and metrics are null.
            Configure.Begin(container).Logging(l => l.Use(own)).Build();
            Assert.Same(own, new ServiceHostContext(container, null, null, null, null).Logger);
        }

        [Fact]
        public void Parameters_parse_through_the_type_and_settings_read_sections()
        {
            var pars = new DictionaryParameters(new Dictionary<string, string> { { "Close-Timeout", "00:00:10" }, { "cmd", "echo" } });
            // Parameter names match without regard to case, so "close-timeout" finds
            // "Close-Timeout", and "00:00:10" parses to ten seconds.
            Assert.Equal(TimeSpan.FromSeconds(10), pars.Get<Timeout>("close-timeout").Value);
            Assert.Equal("echo", pars.Get<GenericParameter>("cmd").Value);
            // A missing name gives null, but a value that does not parse as a time span throws
            // ArgumentOutOfRangeException.
            Assert.Null(pars.Get<Timeout>("absent"));
            Assert.Throws<ArgumentOutOfRangeException>(() => new DictionaryParameters(new Dictionary<string, string> { { "t", "soon" } }).Get<Timeout>("t"));

            // The settings entry keyed "SourceConfig" is read from the JSON object as a
            // SourceConfig; a type with no entry gives null.
            var settings = new DictionarySettings(new Dictionary<string, object> { { "SourceConfig", new Newtonsoft.Json.Linq.JObject { ["Name"] = "http", ["LogLevel"] = 3 } } });
            Assert.Equal(3, settings.Get<JalveTix.Settings.SourceConfig>().LogLevel);
            Assert.Null(settings.Get<JalveTix.Settings.Diagnostics>());
        }

        /// <summary>
        /// Returns the runner and, through main, the parameters it is applied to; both use the same
        /// context.
        /// </summary>
        private static ProcessRunnerService Runner(RecordingLogger log, Dictionary<string, string> pars, out IMainParams main)
        {
            var container = Configure.Begin()
                .Logging(l => l.Use(log))
                .Options(o => o.GetConfigurer<IClusterProvider>().UseConfigurationFile(TempFile("registry.json")))
                .Build();
            container.Register(new ProcessContext(log));
            var ctx = new ServiceHostContext(container, new DictionaryParameters(pars), null, null, null);
            main = new MainParams(ctx.Parameters, ctx);
            return new ProcessRunnerService(ctx);
        }

        [Fact]
        public async Task Process_runner_runs_the_command_and_returns_its_exit_code()
        {
            var log = new RecordingLogger();
            IMainParams main;
            // sh -c runs both commands, printing hi and then exiting with 3.
            var runner = Runner(log, new Dictionary<string, string> { { "cmd", "sh" }, { "args", "-c \"echo hi; exit 3\"" }, { "workingdir", "." } }, out main);

            var result = await runner.Apply(main);

            Assert.Equal(3, result.ReturnCode);
            // Each output line of the child process reaches the logger with a prefix that ends in
            // "] ".
            Assert.Contains(log.Lines, l => l.EndsWith("] hi"));
        }

        [Fact]
        public async Task Process_runner_kills_a_run_past_its_close_timeout()
        {
            IMainParams main;
            // A 20-second sleep outlasts the one-second close timeout, so the run has to be
            // killed.
            var runner = Runner(new RecordingLogger(), new Dictionary<string, string> { { "cmd", "sleep" }, { "args", "20" }, { "close-timeout", "00:00:01" } }, out main);

            var sw = Stopwatch.StartNew();
            var result = await runner.Apply(main);

            // Ten seconds leaves room above the one-second timeout but stays well under the
            // 20-second sleep.
            Assert.True(sw.Elapsed < TimeSpan.FromSeconds(10));
            Assert.NotEqual(0, result.ReturnCode);
        }
    }
}
