/*
 * Tests the TZ services that TZServiceFactory builds over a storage, a configuration and a logger.
 * Most tests use TZSQLStorageFake and its fixed rows. They check lookup by id, Olson name and map
 * prefix, ordering by offset, labels per zone-name class, the update pass, and the list services.
 * One test points a TZSQLStorage at a closed port to see every service fault instead of throwing.
 * The last two check the periodic update and its end on Dispose, and the console logger adapter's
 * output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JalveTix.TZ.Services;
using JalveTix.TZ.Services.Services.ExtensionMethods;
using JalveTix.TZ.Services.Storage;
using JalveTix.Types.TZ;
using Xunit;
using ZALTEVAN.Core;
using ILogger = ZALTEVAN.Core.Logging.ILogger;

namespace Evolution.Tests.TZ
{
    public class TZServicesTests
    {
        /// <summary>
        /// Collects log lines under a lock, because the periodic update logs from its own thread
        /// while the test counts.
        /// </summary>
        class ListLogger : ILogger
        {
            public readonly List<string> Lines = new List<string>();
            void Add(string s) { lock (Lines) Lines.Add(s); }
            public int Count(string prefix) { lock (Lines) return Lines.Count(l => l.StartsWith(prefix)); }
            public void Trace(string s) => Add(s);
            public void Debug(string s) => Add(s);
            public void Info(string s) => Add(s);
            public void Warning(string s) => Add(s);
            public void Error(string s) => Add(s);
        }

        /// <summary>
        /// Storage that returns no shift rows, used to make the update service fail.
        /// </summary>
        class NoShiftsStorage : TZSQLStorageFake
        {
            public override IEnumerable<TZShift> GetAllTZShifts() => new List<TZShift>();
        }

        /// <summary>
        /// Any argument left null falls back to the default configuration, the fake storage or a
        /// fresh ListLogger.
        /// </summary>
        static TZServiceFactory Factory(ITZStorage storage = null, TZConfiguration config = null, ILogger logger = null)
            => TZServiceFactory.Create(config ?? TZConfiguration.Create(), storage ?? new TZSQLStorageFake(), logger ?? new ListLogger());

        static long[] Ids(IEnumerable<TZShift> shifts) => shifts.Select(s => s.Id.Value()).ToArray();

        [Fact]
        public async Task GetTZShift_by_id_by_olson_name_and_by_long()
        {
            var service = Factory().GetTZShiftService();
            var byId = await service.Apply(new TZShift_Id(100000002));
            Assert.Equal("Europe/Madrid", byId.OlsonName);
            Assert.Equal(new DateTime(2015, 5, 9, 2, 30, 0), byId.UpdatedOn);
            // A string argument looks the shift up by Olson name instead of by id.
            Assert.Equal(100000003, (await service.Apply("America/Creston")).Id.Value());
            // The long overload is called directly and returns the shift without a task.
            Assert.Equal("Central America Standard Time", service.GetTZShift(100000001L).IdSystemTimeZone);
            // An unknown id and an unknown Olson name both give null rather than a fault.
            Assert.Null(await service.Apply(new TZShift_Id(100000134)));
            Assert.Null(await service.Apply("America/Managua"));
        }

        /// <summary>
        /// The key is matched against the prefixes stored for the given map; the longest matching
        /// prefix picks the shift, and expected 0 means the lookup must fault.
        /// </summary>
        [Theory]
        [InlineData("key_to_find_123", "42", 100000001)] // "key_to_find" (CST) beats "key"
        [InlineData("key_x", "42", 100000003)]           // only "key" (MST)
        [InlineData("key2x", "42", 0)]                   // "key2" wins, but PST has no zone name
        [InlineData("zzz", "42", 0)]                     // no key prefixes it
        [InlineData("key_to_find", "43", 0)]             // other map
        public async Task LookupTZShift_longest_prefix_wins_else_not_found(string key, string mapCode, long expected)
        {
            var task = Factory().GetLookupTZShiftService().Apply(new TZMapLookupSpecification(key, new TZMapCode(mapCode)));
            // 0 serves as the not-found marker, as no real shift id here is 0.
            if (expected != 0)
            {
                Assert.Equal(expected, (await task).Value());
                return;
            }
            // The task was made before the branch, so not-found must arrive as a faulted task with
            // this message, not as a throw from Apply.
            var ex = await Assert.ThrowsAsync<KeyNotFoundException>(() => task);
            Assert.Equal("timezone not found", ex.Message);
        }

        [Fact]
        public async Task GetTZShiftList_all_and_by_ids_in_offset_order()
        {
            var service = Factory().GetTZListService();
            // Ordered by ascending UTC offset: 100000003 first, then 100000001, then 100000002,
            // the Madrid row.
            Assert.Equal(new[] { 100000003L, 100000001L, 100000002L }, Ids((await service.Apply(new Nothing())).List));
            // Unknown id 5 is dropped, and the result follows offset order, not the order of the
            // ids asked for.
            var some = await service.Apply(new[] { new TZShift_Id(100000002), new TZShift_Id(100000003), new TZShift_Id(5) });
            Assert.Equal(new[] { 100000003L, 100000002L }, Ids(some.List));
        }

        /// <summary>
        /// In the USA class the label is the bare name and the aux label adds the whole-hour
        /// offset, as in Central and (UTC-6) Central; in the first Default row the label already
        /// carries the offset and both are equal.
        /// </summary>
        [Theory]
        [InlineData("USA", 100000001, null, "Central", "(UTC-6) Central")]                  // DisplayName
        [InlineData("USA", 100000003, null, "MST", "(UTC-7) MST")]                          // empty DisplayName: CustomName
        [InlineData("USA", 100000002, null, "Europe/Madrid", "(UTC+1) Europe/Madrid")]      // no name in the class: Olson name
        [InlineData("Default", 100000001, null, "(UTC-06:00) Central America", "(UTC-06:00) Central America")]
        [InlineData("Default", 0, "Europe/Madrid", "Romance Standard Time", "(UTC+1) Romance Standard Time")]
        public async Task GetCustomTZShift_labels_by_class(string znClass, long id, string olsonName, string label, string auxLabel)
        {
            var service = Factory().GetCustomTZShift();
            var cls = new TZCustomZoneNameClass(znClass);
            // A null olsonName selects lookup by id; otherwise the Olson name is used and id is
            // ignored.
            var shift = await (olsonName == null ? service.Apply(cls, new TZShift_Id(id)) : service.Apply(cls, olsonName));
            Assert.Equal(label, shift.LabelZoneName);
            Assert.Equal(auxLabel, shift.AuxLabelZoneName);
        }

        [Fact]
        public async Task GetCustomTZShift_faults_on_unknown_id_and_on_Nothing()
        {
            var factory = Factory();
            // An unknown id gives a task that is already faulted when Apply returns, checked
            // without awaiting.
            Assert.True(factory.GetCustomTZShift().Apply(new TZCustomZoneNameClass("USA"), new TZShift_Id(5)).IsFaulted);
            // The Nothing overloads of both custom services fail with a plain Exception carrying
            // this message.
            Assert.Equal("Not implemented", (await Assert.ThrowsAsync<Exception>(() => factory.GetCustomTZShift().Apply(new Nothing()))).Message);
            Assert.Equal("Not implemented", (await Assert.ThrowsAsync<Exception>(() => factory.GetCustomTZShiftList().Apply(new Nothing()))).Message);
        }

        /// <summary>
        /// Forced id 0 adds nothing, 100000001 is already in the USA list and is not repeated, and
        /// 100000002, absent from the class, is added at its offset position.
        /// </summary>
        [Theory]
        [InlineData(0, new[] { 100000003L, 100000001L })]
        [InlineData(100000001, new[] { 100000003L, 100000001L })]
        [InlineData(100000002, new[] { 100000003L, 100000001L, 100000002L })]
        public async Task GetCustomTZShiftList_adds_a_missing_forced_id(long forceId, long[] expected)
        {
            var list = await Factory().GetCustomTZShiftList().Apply(new TZCustomZoneNameClass("USA"), new TZShift_Id(forceId));
            Assert.Equal(expected, Ids(list.List));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task UpdateTZShiftService_refreshes_rows_from_system_zones(bool withCallCenter)
        {
            var config = TZConfiguration.Create();
            // With a UTC-6 call-center zone, LocalShift is UTC_Shift minus minus six hours: Madrid
            // at +1 gets +7. Without it callCenter is zero and LocalShift equals UTC_Shift.
            if (withCallCenter)
                config.CallCenterTZ(TimeZoneInfo.FindSystemTimeZoneById("Central America Standard Time"));
            var factory = Factory(new TZSQLStorageFake(), config);
            var result = await factory.GetUpdateTZShiftService().Apply(new Nothing());

            // Each of the three rows is processed and updated on the first pass.
            Assert.Equal(3, result.Processed);
            Assert.Equal(3, result.Updated);
            TimeSpan callCenter = withCallCenter ? TimeSpan.FromHours(-6) : TimeSpan.Zero;
            var written = new List<TZShift>();
            foreach (long id in new[] { 100000001L, 100000002L, 100000003L })
                written.Add(await factory.GetTZShiftService().Apply(new TZShift_Id(id)));
            foreach (var shift in written)
            {
                var zone = TimeZoneInfo.FindSystemTimeZoneById(shift.IdSystemTimeZone);
                // The expected offset is read from the system zone at the current instant, since
                // daylight saving can move it.
                Assert.Equal(zone.GetUtcOffset(DateTimeOffset.UtcNow), shift.UTC_Shift);
                Assert.Equal(shift.UTC_Shift - callCenter, shift.LocalShift);
            }
            var cr = written.Single(s => s.OlsonName == "America/Costa_Rica");
            Assert.Equal("UTC-6", cr.UTC_Shift_str);
            Assert.Equal("LocalShift updated (other data may have been updated as well)", cr.UpdatedReason);
            var names = await factory.GetZoneNameService().Apply(new Nothing());
            // The zone name's DisplayName is refreshed from the system zone with the same id.
            Assert.Equal(TimeZoneInfo.FindSystemTimeZoneById("Romance Standard Time").DisplayName,
                names.List.Single(n => n.CustomName._value.Value() == "Romance Standard Time").DisplayName);

            // A second pass processes nothing, so rows written by the first pass are skipped.
            var again = await factory.GetUpdateTZShiftService().Apply(new Nothing());
            Assert.Equal(0, again.Processed);
        }

        [Fact]
        public async Task UpdateTZShiftService_faults_without_shifts()
        {
            var task = Factory(new NoShiftsStorage()).GetUpdateTZShiftService().Apply(new Nothing());
            // An empty shift table makes the update fault with TZException instead of reporting
            // zero rows.
            Assert.Equal("Error loading table TZ_Shift", (await Assert.ThrowsAsync<TZException>(() => task)).Message);
        }

        [Fact]
        public async Task Zone_names_framework_list_dictionaries_and_time_ranges()
        {
            var factory = Factory();
            var names = await factory.GetZoneNameService().Apply(new Nothing());
            // With no class given, the three Default class names come back.
            Assert.Equal(3, names.List.Count);
            Assert.All(names.List, n => Assert.Equal("Default", n.Class._value.Value()));
            var usa = await factory.GetZoneNameService().Apply(new TZCustomZoneNameClass("USA"));
            // The USA class holds two names, in the order MST then CST.
            Assert.Equal(new[] { "MST", "CST" }, usa.List.Select(n => n.CustomName._value.Value()));

            var framework = await factory.GetTZFrameworkService().Apply(new Nothing());
            // Framework zones follow the same offset order as the shift list, starting at UTC-7.
            Assert.Equal(new[] { "US Mountain Standard Time", "Central America Standard Time", "Romance Standard Time" }, framework.List.Select(f => f.ID));
            Assert.Equal(TimeSpan.FromHours(-7), framework.List[0].UTC_Shift);

            var dictionaries = await factory.GetTZDictionariesService().Apply(new Nothing());
            Assert.Equal("42", dictionaries.List.Single().MapCode.Value());

            var rangeNames = await factory.GetTZTimeRange().Apply(new Nothing());
            Assert.Equal(new[] { "Campaign", "Weekend" }, rangeNames.List.Select(r => r.Name));
            // The name is trimmed before lookup, so the padded value finds the Campaign ranges.
            var campaign = await factory.GetTZTimeRange().Apply(" Campaign ");
            Assert.Equal(new[] { 100000001L, 100000002L }, campaign.List.Select(r => r.TimeZoneShiftId));
            Assert.Equal(9, campaign.List[0].HCallFrom);
        }

        [Fact]
        public void Every_service_faults_when_sql_storage_cannot_connect()
        {
            // No SQL Server (nor usually unixODBC) here: every open fails, and each service must
            // hand that back as a faulted task, not throw.
            var factory = Factory(new TZSQLStorage("Driver={FreeTDS};Server=127.0.0.1;Port=1;Database=tz;"));
            var cls = new TZCustomZoneNameClass("USA");
            // Both Apply overloads of GetTZShiftService are included, along with each other
            // factory service.
            var tasks = new Task[]
            {
                factory.GetTZShiftService().Apply(new TZShift_Id(1)),
                factory.GetTZShiftService().Apply("America/Managua"),
                factory.GetLookupTZShiftService().Apply(new TZMapLookupSpecification("34", new TZMapCode("42"))),
                factory.GetTZListService().Apply(new Nothing()),
                factory.GetCustomTZShift().Apply(cls, new TZShift_Id(1)),
                factory.GetCustomTZShiftList().Apply(cls, new TZShift_Id(0)),
                factory.GetUpdateTZShiftService().Apply(new Nothing()),
                factory.GetZoneNameService().Apply(new Nothing()),
                factory.GetTZFrameworkService().Apply(new Nothing()),
                factory.GetTZDictionariesService().Apply(new Nothing()),
                factory.GetTZTimeRange().Apply("Campaign"),
            };
            // IsFaulted is read without awaiting, so every fault must already be set when Apply
            // returns.
            Assert.All(tasks, t => Assert.True(t.IsFaulted));
        }

        [Fact]
        public void UpdateEvery_runs_the_update_periodically_until_the_factory_is_disposed()
        {
            // A factory built without UpdateEvery and disposed at once is the control: its logger
            // must never see an update start.
            var idle = new ListLogger();
            using (Factory(logger: idle)) { }
            var logger = new ListLogger();
            // The update runs every 50 ms; the loop waits up to 10 seconds for two starts.
            var factory = Factory(null, TZConfiguration.Create().UpdateEvery(TimeSpan.FromMilliseconds(50)), logger);
            var until = DateTime.UtcNow.AddSeconds(10);
            while (logger.Count("UpdateTZShiftService Start") < 2 && DateTime.UtcNow < until)
                Thread.Sleep(20);
            factory.Dispose();
            Assert.True(logger.Count("UpdateTZShiftService Start") >= 2);
            // The first sleep lets a run already underway log; two counts 200 ms apart must then
            // be equal, so no update starts after Dispose.
            Thread.Sleep(200);
            int after = logger.Count("UpdateTZShiftService Start");
            Thread.Sleep(200);
            Assert.Equal(after, logger.Count("UpdateTZShiftService Start"));
            Assert.Equal(0, idle.Count("UpdateTZShiftService Start"));
        }

        [Fact]
        public void ConsoleLoggerAdapter_writes_each_level_to_the_console()
        {
            var output = new StringWriter();
            var previous = Console.Out;
            // Console output is redirected and restored in finally, so later tests write to the
            // real console.
            Console.SetOut(output);
            try
            {
                ILogger logger = new ConsoleLoggerAdapter();
                logger.Trace("t1");
                logger.Debug("d1");
                logger.Info("i1");
                logger.Warning("w1");
                logger.Error("e1");
            }
            finally
            {
                Console.SetOut(previous);
            }
            // Each call must produce its own line in the form Level: text.
            var lines = output.ToString().Split(Environment.NewLine);
            foreach (var expected in new[] { "Trace: t1", "Debug: d1", "Info: i1", "Warning: w1", "Error: e1" })
                Assert.Contains(expected, lines);
        }
    }
}
