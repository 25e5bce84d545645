/*
 * Opens an ODBC connection synchronously and hands back a task: a completed one holding the open
 * connection, or a faulted one carrying the exception.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Threading.Tasks;
using ZALTEVAN.Core;

namespace JalveTix.TZ.Services.Storage
{
    class SqlOdbcConnection
    {
        public static Task<IDbConnection> Open(string connectionString)
        {
            Exception ex = new Exception();
            try
            {
                var sqlConnection = new OdbcConnection(connectionString);
                (sqlConnection as IDbConnection).Open();
                return Tasks.FromResult((IDbConnection)sqlConnection);
            }
            catch (Exception lex)
            {
                ex = lex;
            }
            // Reached only through the catch, so ex holds the exception thrown by the constructor
            // or by Open.
            return TaskFailed.FromException<IDbConnection>(ex);
        }
    }
}
