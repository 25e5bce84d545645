/*
 * Builds user identities for authentication from the user tables. Each TryGetUser overload opens
 * its own database context and unit of work. It asks UserAuthQueryHandler for the user row, then
 * for that user's groups and for the roles held directly and through each group. The merged role
 * names, login, id, hex-encoded password and numeric state are copied into an
 * EvolutionUserIdentity. The login overload can return several identities, while the id overload
 * returns exactly one.
 */
using Evolution.Platform.Authorization;
using Evolution.Platform.Core.Metrics;
using ZALTEVAN.Comun;
using ZALTEVAN.Core.Logging;
using JalveTix.Types.Data.MsSql;
using JalveTix.Types.Users;
using System.Linq;
using System.Collections.Generic;
using DapperV2;
using DapperV2.UnitOfWork;


namespace Evolution.Platform.Auth
{

	public class EvolutionUsersRepository : IEvolutionUsersRepository
	{

		IDbContextFactory       _db_context_factory;
		ILogger                 _logger;
		IMetrics                _metrics;

		// ---
		public 
		// ------------------------------------------
		EvolutionUsersRepository(
			IDbContextFactory	context_factory,
		 // ------------------------------------------
			ILogger				logger, 
			IMetrics            metrics
		)
		{
			_logger   = logger;
			_metrics  = metrics;
			_db_context_factory = context_factory;
		}


		// ---
		public 
		 // --------------------------------
		IList<IEvolutionUserIdentity>
		 // --------------------------------
		TryGetUser(string user_login)
		 // ----------------	     
		{
			// A fresh handler is made on each call and shares this repository's logger and
			// metrics.
			var handler = new UserAuthQueryHandler(_logger, _metrics);
				
			var query = new FindUserIdentityByLogin(user_login);
				
			IEnumerable<USUARIO_AUTH> result ;

			// Every query runs on this one context. group_roles is a deferred query that only runs
			// when AddRange enumerates it, so it must stay inside these using blocks.
			using (var db = _db_context_factory.CreateDbContext())
			using (var scope = db.CreateUnitOfWork() )
			{
				result = handler.Handle(db, query);

				var entity_identities = new List<EvolutionUserIdentity>();

				// One identity is built per matching row: no match gives an empty list, and a
				// login repeated in the table gives several entries.
				foreach (var usuario_auth in result)
				{
					var groups = handler.Handle(db, new GetUserGroups(usuario_auth.IDUSUARIO));

					var user_roles  = handler.Handle(db, new GetStakeholderRoles(usuario_auth.IDUSUARIO));

					var group_roles = groups.SelectMany(grp=>handler.Handle(db, new GetStakeholderRoles(grp)));

					// Distinct merges duplicates, e.g. direct roles {admin} and group roles
					// {admin, viewer} yield {admin, viewer}.
					var roles = user_roles.Concat(group_roles).Distinct();

					// nEstado.Value throws if the state column is null; otherwise the number is
					// cast straight onto EvolutionUserState.
					var evolution_identity = new EvolutionUserIdentity()
					{
						Login        = usuario_auth.LOGIN,
						Id           = usuario_auth.IDUSUARIO.ToString(),
						PasswordHash = usuario_auth.Password.AsHexString(),
						UserState    = (EvolutionUserState)usuario_auth.nEstado.Value
					};
					evolution_identity.Roles.AddRange(roles);

					entity_identities.Add( evolution_identity );
				}
				scope.SaveChanges();
				
				return entity_identities.OfType<IEvolutionUserIdentity>().ToList();
			}
		}
		
		// ---
		public 
		 // --------------------------------
		IEvolutionUserIdentity	
		 // --------------------------------
		TryGetUser(long user_id)
		 // ----------------	     
		{
			var handler = new UserAuthQueryHandler(_logger, _metrics);
				
			var query = new FindUserIdentityById(user_id);
				
			USUARIO_AUTH result ;

			using (var db = _db_context_factory.CreateDbContext())
			using (var scope = db.CreateUnitOfWork() )
			{
				// The handler uses Single(), so an unknown id throws instead of returning null.
				result = handler.Handle(db, query);

				var groups = handler.Handle(db, new GetUserGroups(result.IDUSUARIO));

				var user_roles  = handler.Handle(db, new GetStakeholderRoles(result.IDUSUARIO));

				var group_roles = groups.SelectMany(grp=>handler.Handle(db, new GetStakeholderRoles(grp)));

				var roles = user_roles.Concat(group_roles).Distinct();

				var evolution_identity = new EvolutionUserIdentity()
				{
						Login        = result.LOGIN,
						Id           = result.IDUSUARIO.ToString(),
						PasswordHash = result.Password.AsHexString(),
						UserState   = (EvolutionUserState)result.nEstado.Value
				};
				evolution_identity.Roles.AddRange(roles);

				scope.SaveChanges();

				return  evolution_identity ;
			}
		}	
	}
}
