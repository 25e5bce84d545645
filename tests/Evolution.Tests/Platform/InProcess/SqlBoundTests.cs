/*
 * Runs the SQL-facing pieces against a throwaway SQLite file. Each test instance builds its own
 * database in the constructor: two tables and three users, created through the same counting
 * context factory the tests use. Dispose deletes the file. One test covers the context's parameter
 * binding and units of work. Another covers how the query processor finds handlers and makes
 * contexts. The last checks that the event store wrapper writes the highest saved sequence number
 * to the position table, where a second wrapper reads it back.
 */
using Evolution.Tests.Platform.Hosting;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DapperV2;
using Evolution.Hubs.EventStore;
using Evolution.Platform.Auth;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.Database.MSSQL;
using Evolution.Platform.QueryProcessor;
using JalveTix.DataStream;
using JalveTix.Query;
using JalveTix.Settings.Database;
using JalveTix.Types.Data.MsSql;
using Microsoft.Data.Sqlite;
using Xunit;

namespace Evolution.Tests.Platform.InProcess
{
    /// <summary>
    /// The SQL-bound classes on SQLite: only the plain SQL runs here; the T-SQL of the auth handlers and the event store needs SQL Server.
    /// </summary>
    public class SqlBoundTests : IDisposable
    {
        /// <summary>
        /// LoginsLike is a query type whose result is the logins that start with Prefix.
        /// </summary>
        public class LoginsLike : IQuery<IEnumerable<string>> { public string Prefix { get; set; } }

        public class LoginsLikeHandler : IQueryHandler<DbContext, LoginsLike, IEnumerable<string>>
        {
            public IEnumerable<string> Handle(DbContext context, LoginsLike query)
            {
                // In SQLite, || concatenates strings, so Prefix "an" becomes the pattern 'an%' and
                // matches ana and andres but not bob. ToList reads every row inside Handle instead
                // of handing back a lazy sequence that still needs the context.
                return context.Query<string>("select LOGIN from usuario where LOGIN like @Prefix || '%' order by LOGIN", new { query.Prefix }).ToList();
            }
        }

        /// <summary>
        /// Makes a new MSSQLDBContext per call, its connections made by the given factory.
        /// </summary>
        private class ContextFactory : IDbContextFactory
        {
            private readonly DBConnectionODBC _config; private readonly Func<string, System.Data.IDbConnection> _connections;
            /// <summary>
            /// Created counts the calls to CreateDbContext, so a test can tell how many contexts a
            /// component asked for.
            /// </summary>
            public int Created;
            public ContextFactory(DBConnectionODBC config, Func<string, System.Data.IDbConnection> connections) { _config = config; _connections = connections; }
            /// <summary>
            /// Each call returns a separate context with its own logger, and the caller disposes
            /// it.
            /// </summary>
            public DbContext CreateDbContext() { Created++; return new MSSQLDBContext(_config, _connections, new RecordingLogger()); }
        }

        /// <summary>
        /// The Guid gives every test instance its own database file, so tests never see each
        /// other's rows.
        /// </summary>
        private readonly string _file = Path.Combine(Path.GetTempPath(), "evo-inproc-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly DBConnectionODBC _config;
        private readonly ContextFactory _factory;

        public SqlBoundTests()
        {
            // Pooling=False lets a closed connection release the file, which Dispose then deletes.
            _config = new DBConnectionODBC { DbConnectionString = "Data Source=" + _file + ";Pooling=False", DbOwner = "", QueryTimeout = TimeSpan.FromSeconds(5) };
            _factory = new ContextFactory(_config, cs => new SqliteConnection(cs));
            // This setup context goes through the factory, so Created is already 1 before any test
            // runs. Tests compare against a value captured later instead of zero.
            using (var ctx = _factory.CreateDbContext())
            {
                ctx.Execute("create table usuario (IDUSUARIO integer primary key, LOGIN text, nEstado integer)", null);
                ctx.Execute("create table ACT_ViewsPosition (Id text primary key, Position integer)", null);
                // The seed has two logins starting with "an" and one inactive "bob". The prefix,
                // count and delete assertions depend on these rows.
                ctx.Execute("insert into usuario (IDUSUARIO, LOGIN, nEstado) values (1, 'ana', 1), (2, 'andres', 1), (3, 'bob', 0)", null);
            }
        }

        public void Dispose()
        {
            File.Delete(_file);
        }

        [Fact]
        public void Context_binds_named_parameters_on_connections_from_its_factory_and_keeps_units_of_work()
        {
            // This context is built directly rather than through the factory, to show that it
            // opens its connections through whatever delegate it is given.
            using (var ctx = new MSSQLDBContext(_config, cs => new SqliteConnection(cs), new RecordingLogger()))
            {
                // The anonymous object's Id is bound to the @Id parameter by name, and 1 selects
                // ana.
                Assert.Equal(new[] { "ana" }, ctx.Query<string>("select LOGIN from usuario where IDUSUARIO = @Id", new { Id = 1L }));

                using (var uow = ctx.CreateUnitOfWork())
                {
                    // Execute returns the number of affected rows, which is one for ana.
                    Assert.Equal(1, ctx.Execute("update usuario set nEstado = @State where LOGIN = @Login", new { State = 0, Login = "ana" }));
                }   // not saved: rolled back
                // A zero count shows that the update made inside the unit of work was undone when
                // the unit of work was disposed without SaveChanges.
                Assert.Equal(0, ctx.Query<long>("select count(*) from usuario where nEstado = 0 and LOGIN = 'ana'", null).Single());

                using (var uow = ctx.CreateUnitOfWork())
                {
                    ctx.Execute("delete from usuario where LOGIN = @Login", new { Login = "bob" });
                    // SaveChanges commits the delete before the unit of work is disposed.
                    uow.SaveChanges();
                }
            }
            // A separate context sees 2 of the 3 seeded rows, so the committed delete of bob
            // reached the file.
            using (var other = _factory.CreateDbContext())
                Assert.Equal(2, other.Query<long>("select count(*) from usuario", null).Single());

            // a factory that fails gives no connection; the context says so instead of running the SQL
            using (var broken = new MSSQLDBContext(_config, cs => { throw new InvalidOperationException("no driver"); }, new RecordingLogger()))
                Assert.Throws<InvalidOperationException>(() => broken.Query<long>("select 1", null).ToList());
        }

        [Fact]
        public void Query_processor_runs_the_handler_registered_for_the_query_type_in_a_fresh_context()
        {
            var container = new Container();
            // The handler is registered under the closed handler interface, meaning the context
            // type, query type and result type. That is the key the processor resolves for a
            // LoginsLike.
            container.Register<IQueryHandler<DbContext, LoginsLike, IEnumerable<string>>>(c => new LoginsLikeHandler());
            var log = new RecordingLogger();
            var processor = new QueryProcessor(container, log, new InProcessMetrics(), _factory);
            // The constructor has already created a context, so the count is captured here as the
            // baseline.
            int before = _factory.Created;

            // Prefix "an" gives ana and andres, in LOGIN order.
            Assert.Equal(new[] { "ana", "andres" }, processor.Process(new LoginsLike { Prefix = "an" }));
            // AsService exposes the same processing as a service, and Apply returns a task whose
            // Result holds bob.
            Assert.Equal(new[] { "bob" }, processor.AsService<LoginsLike, IEnumerable<string>>().Apply(new LoginsLike { Prefix = "b" }).Result);
            // Two queries gave two new contexts, one per query.
            Assert.Equal(before + 2, _factory.Created);

            // no handler for the type: an error naming the handler type
            var missing = Assert.ThrowsAny<Exception>(() => processor.Process(new FindUserIdentityByLogin("ana")));
            // GetBaseException unwraps any wrapping exceptions down to the innermost one, which
            // carries the message.
            Assert.Contains("handler not found", missing.GetBaseException().Message);

            // the auth handler is found for its query type; its SQL is T-SQL (TOP), which SQLite rejects
            container.Register<IQueryHandler<DbContext, FindUserIdentityById, USUARIO_AUTH>>(c => new UserAuthQueryHandler(log, new InProcessMetrics()));
            var tsql = Assert.ThrowsAny<Exception>(() => processor.Process(new FindUserIdentityById(1)));
            // A SqliteException as the base shows that the handler was resolved and its SQL
            // reached the database.
            Assert.IsType<SqliteException>(tsql.GetBaseException());
        }

        [Fact]
        public async System.Threading.Tasks.Task Persisted_position_follows_saved_events_and_survives_a_new_provider()
        {
            var metrics = new InProcessMetrics();
            // The position key passed here is the same name that GetCurrentPosition is asked about
            // below.
            var memory = new InMemoryEventStoreProvider(_factory, "hubs.eventsource.inmemory", 100, new RecordingLogger(), metrics);
            // The wrapper persists positions through the same factory, so its row lands in
            // ACT_ViewsPosition in the test file.
            var store = new InMemoryEventStoreProviderWithPersistenPosition(memory, _factory, new RecordingLogger());
            // With an empty position table, the committed position starts at 0.
            Assert.Equal(0, store.GetLastCommitedPosition());

            // Events are saved out of order (3, 5, 4) to show that the stored position is the
            // highest sequence number, 5, not the last one saved, 4.
            await store.Save(new[] { 3L, 5L, 4L }.Select(n => new PersistenceEvent { SeqNo = n, Meta = new Dictionary<string, string>(), Body = new byte[] { (byte)n } }));

            Assert.Equal(5, store.GetLastCommitedPosition());
            Assert.Equal(5, store.GetCurrentPosition("hubs.eventsource.inmemory"));
            // Reading from 3 returns only the later events, 4 and 5, in sequence order.
            Assert.Equal(new long[] { 4, 5 }, store.Read(3, 10).Select(e => e.SeqNo));

            // A new wrapper over the same in-memory store finds 5 in the table, so the position
            // outlives the wrapper that wrote it.
            var again = new InMemoryEventStoreProviderWithPersistenPosition(memory, _factory, new RecordingLogger());
            Assert.Equal(5, again.GetLastCommitedPosition());
            using (var ctx = _factory.CreateDbContext())
                Assert.Equal(1, ctx.Query<long>("select count(*) from ACT_ViewsPosition", null).Single());
        }
    }
}
