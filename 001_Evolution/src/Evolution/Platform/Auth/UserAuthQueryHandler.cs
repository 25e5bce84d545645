/*
 * Answers the authentication queries against tables whose names are prefixed with context.DbOwner,
 * with one Handle overload per query type. The identity, group and role lookups return
 * materialized lists or a single row. GetUserPrincipalByUserName finds the id of a user in state 1
 * by login, optionally also matching the hashed password, and marks the identity authenticated
 * only when a password was given. It then passes that identity to the GetUserPrincipal overload.
 * That overload gathers the user's groups, the roles and service references of the user and those
 * groups, and the permissions those roles enable, into a DefaultEvolutionPrincipal.
 */
using System;
using System.Collections.Generic;
using Evolution.Platform.Authorization;
using Evolution.Platform.Core.Metrics;
using Evolution.Platform.References;
using Evolution.Reflection;


using DapperV2;
using DapperV2.Builder;
using DapperV2.UnitOfWork;


using ZALTEVAN.Comun;
using ZALTEVAN.Core.Logging;
using ZALTEVAN.Core.Logging.Extensions;
using JalveTix.Manager.Models.Users;
using JalveTix.Query;
using JalveTix.Security;
using JalveTix.Types.Data.MsSql;
using JalveTix.Types.Users;
using System.Data;
using System.Linq;


namespace Evolution.Platform.Auth
{

	public class UserAuthQueryHandler : IQueryHandler<DbContext, FindUserIdentityByLogin, IEnumerable<USUARIO_AUTH>>
									  , IQueryHandler<DbContext, FindUserIdentityById, USUARIO_AUTH>
									  , IQueryHandler<DbContext, GetStakeholderRoles, IEnumerable<string>>
									  , IQueryHandler<DbContext, GetUserGroups, IEnumerable<long>>
									  , IQueryHandler<DbContext, GetUserPrincipal, IEvolutionPrincipal>
									  , IQueryHandler<DbContext, GetUserPrincipalByUserName, IEvolutionPrincipal>
									  , IAmAutodiscoverable
	{

		ILogger _logger;
		IMetrics _metrics;

#region [  Constructor     ] 

		public
		 // =======================================

		// ---
		UserAuthQueryHandler(
		 // ---
			ILogger		logger,
			IMetrics	metrics
		)
		{
			_logger   = logger;
			_metrics  = metrics;
		}

#endregion


		// ---
		public			
		 // ------------------------------
		IEnumerable<USUARIO_AUTH>	
		 // ------------------------------
		Handle(DbContext context, FindUserIdentityByLogin filter)
		 // --------------------
		{
			var xsql = new SqlBuilder();
			// DbOwner is joined on with no separator, so it must end with its own, e.g. an owner
			// of dbo. gives dbo.[usuario].
			string table_name = string.Format("{0}[usuario]", context.DbOwner);

			string sql =string.Format("SELECT TOP 1000 * FROM {0} where LOGIN = @UserLogin "   , table_name); 

			// ToList runs the query now, while the caller's context is still open, and TOP 1000
			// caps how many rows one login can return.
			return context.Query<USUARIO_AUTH>(
				sql                    , 
				new
				{
					UserLogin = filter.UserLogin
				},
			   CommandType.Text
			).ToList();

		}

		// ---
		public			
		 // ------------------------------
		USUARIO_AUTH				
		 // ------------------------------
		Handle(DbContext context, FindUserIdentityById filter)
		 // --------------------
		{		
			string table_name = string.Format("{0}[usuario]", context.DbOwner);

			string sql        = string.Format("SELECT TOP 1 * FROM {0} where IDUSUARIO = @UserId "  , table_name); 

			// TOP 1 plus Single means an id with no row throws InvalidOperationException rather
			// than returning null.
			return context.Query<USUARIO_AUTH>(
				sql, 
				new
				{
					UserId = filter.UserId
				},
			   CommandType.Text
			).Single();
		}

		// ---
		public			
		 /// <inheritdoc />
		 // ------------------------------
		IEnumerable<string>	
		 // ------------------------------
		Handle(  DbContext context, GetStakeholderRoles filter)
		 // --------------------
		{
			string table_name = string.Format("{0}[PARTICIPANTE_EN_ROL]", context.DbOwner);

			// The participant id may be a user id or a group id, since the repository passes both
			// to get role names.
			string sql = string.Format("SELECT TOP 1000 ROL FROM {0} where IDPARTICIPANTE = @UserID ", table_name);

			return context.Query<string>(
				sql ,
				new
				{
					UserID = filter.UserId
				},
				CommandType.Text
			).ToList();
		}

		// ---
		public			
		 /// <inheritdoc />
		 // ------------------------------
		IEnumerable<long>	
		 // ------------------------------
		Handle(  DbContext context, GetUserGroups filter)
		 // --------------------
		{
			string table_name = string.Format("{0}[PARTICIPANTE_EN_GRUPOUSUARIOS]", context.DbOwner);

			// Returns the ids of the groups the participant belongs to, capped at 1000 and
			// materialized before returning.
			string sql = string.Format("SELECT TOP 1000 IDGRUPO FROM {0} where IDPARTICIPANTE = @UserID ", table_name);

			return context.Query<long>(
				sql,
				new
				{
					UserID = filter.UserId
				},
				CommandType.Text
			).ToList();
		}


		// ---
		public			
		 /// <inheritdoc />
		 // ------------------------------
		IEvolutionPrincipal	
		 // ------------------------------
		Handle(  DbContext context, GetUserPrincipalByUserName user)
		 // --------------------
		{
			var builder = new SqlBuilder();
			var card = builder.AddTemplate(string.Format("SELECT TOP 1 * FROM {0}[usuario]  /**where**/", context.DbOwner));

			builder.Where("LOGIN = @UserLogin and nEstado = 1"    , new{ UserLogin   = user.UserName });

			bool hasPassword = false;

			// A null password skips the password condition and leaves the identity
			// unauthenticated; an empty string is still hashed and checked.
			if (user.Password != null)
			{
				string u_password  = user.Password;

				string password_md5= string.IsNullOrEmpty(u_password) ? StringExtensionMethods.GetMD5("") : StringExtensionMethods.GetMD5(u_password);

				// Style 1 turns the binary Password column into a hexadecimal string so it can be
				// compared with the hashed input in SQL.
				builder.Where("convert(varchar(max), Password,1) = @PASSWORDMD5 "     , new{ PASSWORDMD5   = password_md5});
				hasPassword = true;

			}

			_logger.Debug(card.RawSql);


			// Only the first matching id is kept, and it becomes the identity's numeric id.
			var idusuario_list = context.Query<long>(
				card.RawSql             ,
				card.Parameters         , 
				CommandType.Text
			).Take(1).ToList();

			// Returns null, not an exception, when no user in state 1 matches the login and, if
			// one was given, the password.
			if (!idusuario_list.Any())
			{
				 _logger.Warning("userName {0} not found in USERS table", user.UserName);
				 return null;
			}
			var identity 				 = new EvolutionIdentity(idusuario_list.First(), user.UserName);
			if (hasPassword)
			{
				identity.SetAuthenticated();
			}
			
			// The password is passed on unchanged to the principal query.
			IEvolutionPrincipal principal= Handle(context, new GetUserPrincipal(identity, user.Password));			

			return principal;
		}


		// ---
		public			
		 /// <inheritdoc />
		 // ------------------------------
		IEvolutionPrincipal	
		 // ------------------------------
		Handle( DbContext context, GetUserPrincipal get_user)
		 // --------------------
		{
			using (var guard = _logger.CreateGuard("Query::GetUserPrincipal"))
			{
				string sql ; // holder

				// 1. retrieve all usergroups for user

				sql = string.Format(
					@"
select gu.* from {0}PARTICIPANTE_EN_GRUPOUSUARIOS pgu
				join {0}GRUPOUSUARIOS gu on pgu.IDGRUPO=gu.IDGRUPO
				join {0}USUARIO u on pgu.IDPARTICIPANTE=u.IDUSUARIO
		where u.IDUSUARIO = @UserID"                , context.DbOwner);
				guard.Info(sql);
				var usergroups = context.Query<GRUPOUSUARIOS>(
				 	sql                 ,
				 	new { UserID = get_user.UserId }, 
				 	CommandType.Text
				 ).ToList();
				
				
				// 2. assemble full list of ids

				var id_list = usergroups.Select(gl => gl.IDGRUPO)
										.ToList();
				
				// The user's own id joins the group ids, so roles and service references held
				// directly are included, e.g. groups 5 and 7 for user 42 give 5,7,42.
				id_list.Add(get_user.UserId);
				guard.Info(string.Format("id_list: {0}", string.Join(",", id_list)));

				// 3. retrieve all roles for identities
				sql = string.Format(@"select pr.* from {0}PARTICIPANTE_EN_ROL pr where pr.IDPARTICIPANTE in @IdList ", context.DbOwner);
				guard.Info(string.Format("sql: {0}", sql));

				// The IN list is bound from id_list, and Distinct on RolName removes roles granted
				// through several of these ids.
				var db_roles = context.Query<PARTICIPANTE_EN_ROL>(
					sql,
					new {IdList = id_list.AsEnumerable()},
					CommandType.Text
				).Select(in_rol => new RolName(in_rol.ROL))
				 .Distinct()
				 .ToList();
				
				// 4. retrieve all service references
				sql = string.Format("select IDGRUPACD from {0}OPORTPART where IDPARTICIPANTE in @IdList ", context.DbOwner);
				guard.Info(string.Format("sql: {0}", sql));

				// IDGRUPACD values from OPORTPART become ServiceReference objects, one per
				// distinct id.
				List<ServiceReference> service_references = context.Query<long>(
					sql,
					new {IdList = id_list.AsEnumerable()},
					CommandType.Text
				)
				   .Distinct()
				   .Select(id => new ServiceReference(id))
				   .ToList();
					   

				// 5. apply rol information and permissions to principal
				
				 var all_user_roles = db_roles.Select(rol => { Rol r; return RoleProvider.TryGet(rol.Value, out r) ? r : null; }).Where(r => r is object);
				 // all_user_roles is deferred, so RoleProvider.TryGet runs again each time it is
				 // enumerated, here once per permission check. Role names it cannot resolve are
				 // dropped.
				 var all_user_permissions = Permission.GetAllPermissions()
					 .Where(perm => perm.IsPermissionEnabledByRols(all_user_roles));
			 
				IEvolutionPrincipal user_principal = new DefaultEvolutionPrincipal(get_user.Identity,
																all_user_permissions,
																all_user_roles,
																 service_references);
				// Discard is reached only when every query above has succeeded.
				guard.Discard();
				return user_principal;
			}
		}
	}
}
