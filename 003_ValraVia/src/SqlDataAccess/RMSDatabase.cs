using ValraVia.Data.RMS;

namespace SqlDataAccess
{
    /// <summary>
    /// An RMS database (store or headquarters) that a configuration's connection details refer to.
    /// </summary>
    public class RMSDatabase
    {
        public RMSDatabase(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// The store database, on the connection string in VALRAVIA_SQL_CONNECTION.
        /// </summary>
        public static RMSDatabase Store
        {
            get { return new RMSDatabase(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString()); }
        }

        public string ConnectionString { get; private set; }
    }
}
