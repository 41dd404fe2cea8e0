using System.Data.SqlClient;
using ValraVia.Data.RMS;

namespace ValraVia.Tests
{
    /// <summary>
    /// Runs one parameterized statement (@p0, @p1, ...) on the store database the tests use.
    /// </summary>
    internal static class StoreDatabase
    {
        public static object Run(string sql, params object[] values)
        {
            using (var connection = new SqlConnection(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString()))
            {
                connection.Open();
                var command = new SqlCommand(sql, connection);
                for (var i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                return command.ExecuteScalar();
            }
        }
    }
}
