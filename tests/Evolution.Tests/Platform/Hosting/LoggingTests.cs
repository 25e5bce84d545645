/*
 * Tests the logging pieces. A factory makes a logger per diagnostics area, and those loggers
 * change their filtering when a new configuration is pushed through an observable. Fixed filters
 * pass set levels. A guard buffers lines and writes them only on failure or when left unfinished.
 * A file logger drops lines below its level and rotates by size. RecordingLogger is the sink, so
 * each assertion reads its "Level: text" lines.
 */
using System;
using System.IO;
using System.Linq;
using System.Reactive.Subjects;
using Evolution.Platform.Core.IoC.Funq;
using JalveTix.Settings;
using Xunit;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;

namespace Evolution.Tests.Platform.Hosting
{
    public class LoggingTests
    {
        [Fact]
        public void Filtered_sources_follow_their_area_configuration()
        {
            var sink = new RecordingLogger();
            // The Subject plays the stream of configuration changes, and each OnNext applies a new
            // Diagnostics to loggers already created.
            var configs = new Subject<Diagnostics>();
            var container = new Container();
            var factory = new FilteredSourcesLoggerFactory(container, sink, configs);

            var http = factory.Create(DiagnosticsAreaNames.Http);
            // A logger taken from the container for an area follows the same configuration, as the
            // dropped sql line shows.
            var sql = container.GetLoggerFor(DiagnosticsAreaNames.SQL);
            http.Trace("http trace before");
            // Before any configuration arrives, Info passes and Trace does not.
            http.Info("http info before");

            var diag = new Diagnostics();
            // Source names match areas without regard to case ("HTTP", "sql"), and a disabled
            // source drops even Error.
            diag.LoggerConfig.Sources = new[]
            {
                new SourceConfig("HTTP") { LogLevel = (int)LogLevels.debug },
                new SourceConfig("sql") { IsEnabled = false },
            };
            configs.OnNext(diag);
            http.Debug("http debug after");
            sql.Error("sql error after");

            Assert.Contains("Info: http info before", sink.Lines);
            Assert.Contains("Debug: http debug after", sink.Lines);
            Assert.DoesNotContain(sink.Lines, l => l.Contains("http trace before") || l.Contains("sql error after"));
            // A name that is not a diagnostics area cannot be resolved.
            Assert.Throws<ResolutionException>(() => factory.Create("not-an-area"));

            // Disposing the factory ends its filters' subscriptions but leaves the container usable.
            factory.Dispose();
            Assert.Same(sink, container.Resolve<ILogger>());
        }

        [Theory]
        [InlineData("always", "Debug,Trace,Info,Warning,Error")]
        [InlineData("default", "Info,Warning,Error")]
        [InlineData("never", "")]
        public void Fixed_filters_pass_their_levels(string filter, string passed)
        {
            // Picks the filter for the row: "always", "default", or otherwise the never filter.
            ILogEventFilter f = filter == "always" ? new LoggerFilterAlways()
                              : filter == "default" ? (ILogEventFilter)new LoggerFilterDefault() : new LoggerFilterNever();
            var sink = new RecordingLogger();
            var log = new FilteredLogger(sink, f);
            log.Debug("x"); log.Trace("x"); log.Info("x"); log.Warning("x"); log.Error("x");
            // The level is the text before the first colon of each recorded line, in call order.
            Assert.Equal(passed, string.Join(",", sink.Lines.Select(l => l.Split(':')[0])));
        }

        [Fact]
        public void Guard_discards_on_success_and_dumps_on_failure()
        {
            var sink = new RecordingLogger();
            // On success the buffered lines are discarded and the function's result is returned.
            Assert.Equal(5, sink.WithGuard("ok", g => { g.Info("step"); return 5; }));
            Assert.Empty(sink.Lines);

            Assert.Throws<InvalidOperationException>(() => sink.WithGuard<int>("bad", g => { g.Info("step one"); throw new InvalidOperationException("boom"); }));
            // On failure an Error line with the exception text is written, the buffered lines
            // follow prefixed with the guard name, and the exception is rethrown.
            Assert.Contains(sink.Lines, l => l.StartsWith("Error: [bad] failed: System.InvalidOperationException: boom"));
            Assert.Contains("Info: [bad] step one", sink.Lines);

            // Disposed without Discard: the lines come out as an unfinished operation.
            sink.Lines.Clear();
            using (var g = sink.CreateGuard("open")) g.Debug("pending");
            Assert.Equal(new[] { "Warning: [open] did not complete", "Debug: [open] pending" }, sink.Lines);
        }

        [Fact]
        public void File_logger_writes_from_its_level_and_rotates()
        {
            var dir = Path.Combine(Path.GetTempPath(), "evo-log-" + Guid.NewGuid().ToString("N"));
            var file = Path.Combine(dir, "module.log");
            // Minimum level info, with at most three files of 200 bytes each, as the assertions
            // below bear out.
            var log = new ComunZALTEVANLogAdapter(file, (int)LogLevels.info, false, 3, 200);

            log.Trace("dropped");
            // Twenty lines of about fifty bytes each overrun 200 bytes many times, forcing several
            // rotations, yet only three files remain.
            for (int i = 0; i < 20; i++) log.Info("line " + i + new string('.', 40));

            var files = Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "module.log", "module.log.1", "module.log.2" }, files);
            Assert.All(files, n => Assert.True(new FileInfo(Path.Combine(dir, n)).Length <= 200));
            var text = File.ReadAllText(file);
            // The current file holds the newest line, and the trace line reached no file.
            Assert.Contains("INFO    line 19", text);
            Assert.DoesNotContain("dropped", string.Concat(files.Select(n => File.ReadAllText(Path.Combine(dir, n)))));
        }
    }
}
