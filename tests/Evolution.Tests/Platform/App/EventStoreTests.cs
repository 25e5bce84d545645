/*
 * Tests the event store pieces used by a hub. These are an in-memory provider that keeps a bounded
 * window of the newest events, a wrapper that persists the highest saved position to a SQLite
 * table, gap detection in a sorted set, and a buffer that replays its tail to late subscribers.
 * SqliteDb gives each test its own temporary database file, created from DDL and deleted on
 * Dispose. It also serves as the DbContext factory that the providers use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reactive.Linq;
using System.Text;
using System.Threading.Tasks;
using Dapper;
using DapperV2;
using Evolution.Hubs.EventStore;
using Evolution.Platform.Core.Metrics;
using JalveTix.DataStream;
using Microsoft.Data.Sqlite;
using Xunit;
using ZALTEVAN.Core.Logging;

namespace Evolution.Tests.Platform.App
{
    /// <summary>A DbContext over a SQLite file holding the ACT_ViewsPosition table.</summary>
    public sealed class SqliteDb : IDbContextFactory, IDisposable
    {
        /// <summary>
        /// A random file name per instance keeps tests from sharing a database.
        /// </summary>
        readonly string _file = Path.Combine(Path.GetTempPath(), "plat-app-" + Guid.NewGuid().ToString("N") + ".db");

        /// <summary>
        /// Pooling is off so that no pooled connection keeps the file open when Dispose deletes it.
        /// </summary>
        public string ConnectionString { get { return "Data Source=" + _file + ";Pooling=False"; } }

        public SqliteDb(string ddl)
        {
            // The DDL runs once on a short-lived connection, which creates the file.
            using (var c = new SqliteConnection(ConnectionString)) { c.Execute(ddl); }
        }

        public DbContext CreateDbContext() { return new Context(ConnectionString); }

        public void Dispose() { File.Delete(_file); }

        class Context : DbContext
        {
            public Context(string cs) : base(cs, "", TimeSpan.FromSeconds(5)) { }
            /// <summary>
            /// Every connection the context opens is a new SqliteConnection on the same file.
            /// </summary>
            protected override IDbConnection CreateConnection() { return new SqliteConnection(ConnectionString); }
        }
    }

    public class SeqEvent : IHaveSequenceNumber { public long SeqNo { get; set; } }

    public class EventStoreTests
    {
        const string Positions = "create table ACT_ViewsPosition (Id text primary key, Position integer not null)";

        static PersistenceEvent Event(long seq)
        {
            // The body encodes the sequence number, for example "body4" for 4, so that returned
            // bodies can be matched to events.
            return new PersistenceEvent { SeqNo = seq, Body = Encoding.UTF8.GetBytes("body" + seq) };
        }

        [Fact]
        public async Task InMemory_provider_keeps_the_newest_events_and_answers_missing_ones_with_MissingPlaybackEvent()
        {
            using (var db = new SqliteDb(Positions))
            {
                // With capacity 3, saving events 1 to 5 leaves only 3, 4 and 5 in the store.
                var store = new InMemoryEventStoreProvider(db, "hub", 3, new DummyLoggerAdapter(), new InProcessMetrics());
                await store.Save(Enumerable.Range(1, 5).Select(i => Event(i)));

                Assert.Equal(new long[] { 3, 4, 5 }, store.Read(0, 10).Select(e => e.SeqNo));
                // Read(3, 1) returns 4, the one event after position 3.
                Assert.Equal(new long[] { 4 }, store.Read(3, 1).Select(e => e.SeqNo));

                // Asking for 2, which was evicted, and 4, which is held, returns one entry per
                // number in order; the evicted one comes back as a serialized MissingPlaybackEvent
                // with SeqNo 2.
                var specific = store.ReadSpecificEvents(new long[] { 2, 4 }).ToList();
                var missing = Assert.IsType<MissingPlaybackEvent>(EventStoreProvider.Deserialize(specific[0].Body));
                Assert.Equal(2, missing.SeqNo);
                Assert.Equal("body4", Encoding.UTF8.GetString(specific[1].Body));

                // The plain in-memory provider reports 0 as its committed position even after
                // saving.
                Assert.Equal(0, store.GetLastCommitedPosition());
            }
        }

        [Fact]
        public async Task Provider_with_persistent_position_saves_through_and_commits_the_highest_number()
        {
            using (var db = new SqliteDb(Positions))
            {
                var inner = new InMemoryEventStoreProvider(db, "hub", 10, new DummyLoggerAdapter(), new InProcessMetrics());
                var store = new InMemoryEventStoreProviderWithPersistenPosition(inner, db, new DummyLoggerAdapter());

                // Events are saved out of order (7, 9, 8). The committed position becomes the
                // highest, 9, and reads come back sorted.
                await store.Save(new[] { Event(7), Event(9), Event(8) });

                Assert.Equal(9, store.GetLastCommitedPosition());
                Assert.Equal(new long[] { 7, 8, 9 }, store.Read(0, 10).Select(e => e.SeqNo));
            }
        }

        /// <summary>
        /// After 2, holding 3, 5 and 7 leaves gaps 4 and 6. A contiguous run has none. With last 5
        /// and 2 and 6 held there is none, since 6 directly follows 5. An empty set has none.
        /// </summary>
        [Theory]
        [InlineData(2, new long[] { 3, 5, 7 }, new long[] { 4, 6 })]
        [InlineData(0, new long[] { 1, 2, 3 }, new long[0])]
        [InlineData(5, new long[] { 2, 6 }, new long[0])]
        [InlineData(0, new long[0], new long[0])]
        public void Sorted_set_reports_the_gaps_after_the_last_number(long last, long[] held, long[] gaps)
        {
            var set = new ConcurrentSortedSet(new DeserializedEventComparer());
            foreach (var seq in held) set.Add(new DeserializedEvent(seq, null));

            Assert.Equal(gaps, set.GetGaps(last));
        }

        [Fact]
        public void Buffer_replays_what_was_pushed_before_anyone_subscribed()
        {
            // Capacity 3 keeps events 3, 4 and 5 of the five pushes. The subscription after 3
            // replays 4 and 5, then receives 6 live before it is disposed.
            var buffer = new InMemoryBuffer(3);
            for (var i = 1; i <= 5; i++) buffer.PushTail(new SeqEvent { SeqNo = i });

            var seen = new List<long>();
            using (buffer.GetTailAfter<SeqEvent>(3).Subscribe(e => seen.Add(e.SeqNo)))
            {
                buffer.PushTail(new SeqEvent { SeqNo = 6 });
            }

            Assert.Equal(new long[] { 4, 5, 6 }, seen);
        }
    }
}
