using System;

namespace ValraVia.Data.RMS
{
    /// <summary>
    /// Gives the connection string of the store (RMS) database, set in the environment variable
    /// VALRAVIA_SQL_CONNECTION.
    /// </summary>
    public static class RetailStoreDbConnectionStringBuilder
    {
        /// <summary>
        /// Name of the environment variable that holds the connection string.
        /// </summary>
        public const string ConnectionStringVariable = "VALRAVIA_SQL_CONNECTION";

        /// <summary>
        /// Returns the current connection string; throws when the setting is missing.
        /// </summary>
        public static string GetCurrentConnectionString()
        {
            var connectionString = Environment.GetEnvironmentVariable(ConnectionStringVariable);
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new InvalidOperationException(ConnectionStringVariable + " is not set.");
            }

            return connectionString;
        }
    }
}
