// Stands in for the outside DapperV2 library's DbContext and IDbContextFactory (no registry serves it):
// a database context owning one connection, handing queries and commands on to the Dapper package.
using System;
using System.Collections.Generic;
using System.Data;
using Dapper;

namespace DapperV2
{
    public interface IDbContextFactory
    {
        DbContext CreateDbContext();
    }

    public abstract class DbContext : IDisposable
    {
        private IDbConnection _connection;

        protected DbContext(string connStr, string dbOwner, TimeSpan queryTimeout)
        {
            ConnectionString = connStr;
            DbOwner          = dbOwner;
            QueryTimeout     = queryTimeout;
        }

        public string ConnectionString { get; protected set; }

        public string DbOwner { get; protected set; }

        public TimeSpan QueryTimeout { get; protected set; }

        /// <summary>The transaction of the open unit of work, if any; queries and commands run inside it.</summary>
        public IDbTransaction Transaction { get; internal set; }

        /// <summary>The connection, created by the derived context and opened on first use.</summary>
        public IDbConnection Connection
        {
            get
            {
                if (_connection == null)
                {
                    _connection = CreateConnection();
                    if (_connection == null)
                        throw new InvalidOperationException("DbContext: no connection could be created");
                }
                if (_connection.State != ConnectionState.Open)
                    _connection.Open();
                return _connection;
            }
        }

        protected abstract IDbConnection CreateConnection();

        private int? CommandTimeoutSeconds
        {
            get { return QueryTimeout > TimeSpan.Zero ? (int?)QueryTimeout.TotalSeconds : null; }
        }

        public IEnumerable<T> Query<T>(string sql, object param, CommandType commandType = CommandType.Text)
        {
            return Connection.Query<T>(sql, param, Transaction, true, CommandTimeoutSeconds, commandType);
        }

        public int Execute(string sql, object param)
        {
            return Connection.Execute(sql, param, Transaction, CommandTimeoutSeconds, CommandType.Text);
        }

        public virtual void Dispose()
        {
            if (Transaction != null)
            {
                Transaction.Dispose();
                Transaction = null;
            }
            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }
    }
}
