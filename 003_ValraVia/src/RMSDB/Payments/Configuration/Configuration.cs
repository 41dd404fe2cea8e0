/*
 * Exposes the server, user, password and database named by one database connection string, chosen
 * by the type string given to the constructor. Each property builds a new SqlConnection from that
 * string, wraps it in a SqlConnectionScope and asks the scope for a single detail, so no
 * connection is ever opened.
 */
using System;
using System.Data.SqlClient;

using SqlDataAccess;

namespace RMSDB.Payments.Configuration
{
    [Obsolete("This class will be removed in the next implementation.\r\nUse RMSDatabase.Store or RMSDatabase.Headquarters instead.")]
    public class Configuration
    {
        /// <summary>
        /// Set only when the type is exactly "Store"; for any other type it stays null and every
        /// property returns null.
        /// </summary>
        RMSDatabase _RMSDatabase;

        public Configuration(string type)
        {
            // Only the store database is known here; any other type reports null details.
            if (type == "Store") _RMSDatabase = RMSDatabase.Store;
        }

        /// <summary>
        /// Reads one detail of the chosen database's connection without opening it.
        /// </summary>
        private string Read(Func<SqlConnectionScope, string> getter)
        {
            if (_RMSDatabase == null) return null;
            // The connection and the scope are both disposed as soon as the getter has returned
            // its string.
            using (SqlConnection connection = new SqlConnection(_RMSDatabase.ConnectionString))
            using (SqlConnectionScope scope = new SqlConnectionScope(connection))
            {
                return getter(scope);
            }
        }

        public string Server
        {
            get
            {
                return Read(scope => scope.GetServerName());
            }
        }

        public string User
        {
            get
            {
                return Read(scope => scope.GetUserName());
            }
        }

        public string Password
        {
            get
            {
                return Read(scope => scope.GetPassword());
            }
        }

        public string Database
        {
            get
            {
                return Read(scope => scope.GetDatabaseName());
            }
        }
    }
}
