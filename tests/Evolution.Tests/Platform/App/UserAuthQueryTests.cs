/*
 * Tests the query handler that builds a user's principal from database rows: roles come from the
 * user and their groups, and assigned services from OPORTPART. The query runs through a
 * QueryProcessor over a SQLite database seeded with one user in one group.
 */
using System.Linq;
using System.Threading.Tasks;
using DapperV2;
using Evolution.Platform.Auth;
using Evolution.Platform.Authorization;
using Evolution.Platform.Core.IoC.Funq;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.QueryProcessor;
using JalveTix.Manager.Models.Users;
using JalveTix.Query;
using Xunit;
using ZALTEVAN.Core.Logging;

namespace Evolution.Tests.Platform.App
{
    public class UserAuthQueryTests
    {
        /// <summary>
        /// User 42 belongs to group 7. builtinrol_admin is listed for both the user and the group,
        /// the group also has an unlisted retired_role, and service 5 appears for both.
        /// </summary>
        const string Schema = @"
create table USUARIO (IDUSUARIO integer primary key, LOGIN text);
create table GRUPOUSUARIOS (IDGRUPO integer primary key);
create table PARTICIPANTE_EN_GRUPOUSUARIOS (IDPARTICIPANTE integer, IDGRUPO integer);
create table PARTICIPANTE_EN_ROL (IDPARTICIPANTE integer, ROL text);
create table OPORTPART (IDPARTICIPANTE integer, IDGRUPACD integer);
insert into USUARIO values (42, 'ana');
insert into GRUPOUSUARIOS values (7);
insert into PARTICIPANTE_EN_GRUPOUSUARIOS values (42, 7);
insert into PARTICIPANTE_EN_ROL values (42, 'builtinrol_admin'), (7, 'builtinrol_admin'), (7, 'supervisar_all'), (7, 'retired_role');
insert into OPORTPART values (42, 5), (7, 6), (7, 5);";

        [Fact]
        public async Task Query_processor_builds_the_principal_from_user_and_group_rows()
        {
            // Runs BuiltInRol's static initialization before any role id read from the rows is
            // looked up.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BuiltInRol).TypeHandle);
            using (var db = new SqliteDb(Schema))
            {
                var logger = new DummyLoggerAdapter();
                var metrics = new InProcessMetrics();
                var container = new Container();
                // The handler is registered under the interface that takes a DbContext; the
                // processor is given db to supply one.
                container.Register<IQueryHandler<DbContext, GetUserPrincipal, IEvolutionPrincipal>>(new UserAuthQueryHandler(logger, metrics));
                var processor = new QueryProcessor(container, logger, metrics, db);

                var principal = await processor.AsService<GetUserPrincipal, IEvolutionPrincipal>()
                                               .Apply(new GetUserPrincipal(new EvolutionIdentity(42, "ana")));

                // The duplicate admin role appears once and retired_role is dropped. The ids are
                // sorted before comparing, so row order does not matter.
                Assert.Equal(new[] { "builtinrol_admin", "supervisar_all" }, principal.Roles.Select(r => r.Id).OrderBy(r => r));
                // Service 5, found for both the user and the group, appears only once.
                Assert.Equal(new[] { "5", "6" }, principal.AssignedServices.Select(s => s.Value).OrderBy(s => s));
                Assert.Contains(principal.Permissions, p => p.Name == "menu_admin_view");
                Assert.True(principal.IsInRole("supervisar_all"));
                // No handler is registered for FindUserIdentityById. Assert.Throws checks the
                // exact type, so Process must throw System.Exception itself.
                Assert.Throws<System.Exception>(() => processor.Process(new FindUserIdentityById(42)));
            }
        }
    }
}
