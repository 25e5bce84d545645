/*
 * Provides a DbContext whose connections come from a factory. Each constructor passes the
 * connection string, owner and query timeout to the base DbContext and stores an ODBC connection
 * description. A non-null caller factory replaces the default, which builds an OdbcConnection from
 * the context's ConnectionString. CreateConnection calls the factory, logs any exception at debug
 * level and returns null instead of throwing. Units of work wrap a context, either this one or any
 * DbContext through the extension method.
 */
using Dapper;
using DapperV2;
using DapperV2.UnitOfWork;
using System;
using System.Data;
using System.Data.Odbc;


using Evolution.Platform.Database.MSSQL;
using ZALTEVAN.Core.Logging;
using JalveTix.Settings.Database;

namespace Evolution.Platform.Database.MSSQL
{
    public class MSSQLDBContext : DbContext
    {
        ILogger _logger;
        /// <summary>
        /// Always holds a DBConnectionODBC; the second constructor copies a DBConnection's three
        /// settings into one.
        /// </summary>
        DBConnectionODBC DatabaseConnection;
        Func<string, IDbConnection> _dbConnectionFactory;

        public MSSQLDBContext(DBConnectionODBC databaseConnection, Func<string, IDbConnection> dbConnectionFactory, ILogger logger)
            : base(databaseConnection.DbConnectionString, databaseConnection.DbOwner, databaseConnection.QueryTimeout)
        {
            this.DatabaseConnection = databaseConnection;
            _logger = logger;

            // The default reads this.ConnectionString rather than its argument; CreateConnection
            // passes that same string, so the two agree.
            _dbConnectionFactory = (connString) =>
            {
                try
                {
                    // Constructing an OdbcConnection does not open it; opening is left to whoever
                    // uses the connection.
                    return new OdbcConnection(this.ConnectionString);
                }
                catch (Exception ex)
                {
                    _logger.Debug(ex.ToString());
                    return null;
                }
            };

            // Passing null keeps the ODBC default; any other factory wins.
            if (dbConnectionFactory != null)
                _dbConnectionFactory = dbConnectionFactory;
        }

        public MSSQLDBContext(DBConnection eventStoreDatabaseConnection, Func<string, IDbConnection> dbConnectionFactory, ILogger logger)
            : base(eventStoreDatabaseConnection.DbConnectionString, eventStoreDatabaseConnection.DbOwner, eventStoreDatabaseConnection.QueryTimeout)
        {
            // Only the connection string, owner and timeout carry over to the ODBC description.
            this.DatabaseConnection = new DBConnectionODBC { DbConnectionString = eventStoreDatabaseConnection.DbConnectionString, DbOwner = eventStoreDatabaseConnection.DbOwner, QueryTimeout = eventStoreDatabaseConnection.QueryTimeout };
            _logger = logger;

            _dbConnectionFactory = (connString) =>
            {
                try
                {
                    return new OdbcConnection(this.ConnectionString);
                }
                catch (Exception ex)
                {
                    _logger.Debug(ex.ToString());
                    return null;
                }
            };

            if (dbConnectionFactory != null)
                _dbConnectionFactory = dbConnectionFactory;
        }

        protected override IDbConnection CreateConnection()
        {
            try
            {
                // A factory that throws, or the default returning null, both leave callers with a
                // null connection.
                return _dbConnectionFactory(this.ConnectionString);
            }
            catch (Exception ex)
            {
                _logger.Debug(ex.ToString());
                return null;
            }
        }

        public IUnitOfWork CreateUnitOfWork()
        {
            // The unit of work is built over this context, so it uses this context's connection
            // factory.
            return new UnitOfWork(this);
        }
    }

    public static class DBContextExtensions
    {
        public static IUnitOfWork CreateUnitOfWork(this DbContext context)
        {
            return new UnitOfWork(context);
        }
    }
}
