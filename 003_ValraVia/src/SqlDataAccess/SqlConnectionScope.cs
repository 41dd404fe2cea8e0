/*
 * Wraps a SqlConnection supplied by the caller and reads details from it: server and database from
 * the connection's own properties, user and password by parsing its connection string with
 * SqlConnectionStringBuilder. Every getter goes through Execute, which hands the stored connection
 * to a callback, and none of them opens the connection.
 */
using System;
using System.Data.SqlClient;

namespace SqlDataAccess
{
    internal class SqlConnectionScope : IDisposable
    {
        /// <summary>
        /// Owned by the caller, which disposes it; Configuration.Read does this with its own using
        /// block.
        /// </summary>
        private SqlConnection _connection;
        public SqlConnectionScope(SqlConnection c)
        {
            _connection = c;
        }
        private void Execute(Action<SqlConnection> cb)
        {
            cb(_connection);
        }
        public string GetServerName()
        {
            string result = null;
            Execute(connection =>
            {
                result = connection.DataSource;
            });

            return result;
        }
        /// <summary>
        /// On a closed connection, Database reports the Initial Catalog named in the connection
        /// string.
        /// </summary>
        public string GetDatabaseName()
        {
            string result = null;
            Execute(connection =>
            {
                result = connection.Database;
            });

            return result;
        }

        /// <summary>
        /// UserID comes back empty, not null, when the connection string names no User ID, for
        /// example with integrated security.
        /// </summary>
        public string GetUserName()
        {
            string result = null;
            Execute(connection =>
            {
                result = new SqlConnectionStringBuilder(connection.ConnectionString).UserID;
            });

            return result;
        }

        public string GetPassword()
        {
            string result = null;
            Execute(connection =>
            {
                // Taken from the connection string, which keeps it until the connection is opened.
                result = new SqlConnectionStringBuilder(connection.ConnectionString).Password;
            });

            return result;
        }

        #region IDisposable Members

        public void Dispose()
        {

        }
        #endregion
    }
}
