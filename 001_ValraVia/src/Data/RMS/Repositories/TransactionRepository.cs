using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using ValraVia.Data.RMS.DataContext;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Sales in the Transaction table.
    /// </summary>
    public class TransactionRepository : ITransactionRepository
    {
        /// <summary>
        /// The sales whose Status is the group.
        /// </summary>
        public static IEnumerable<T> GetTransactions<T>(TransactionStatusGroup group) where T : RetailTransaction, new()
        {
            var transactions = new List<T>();
            using (var connection = new SqlConnection(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString()))
            using (var command = new SqlCommand("SELECT TransactionNumber, Status FROM [Transaction] WHERE Status = @Status", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@Status", (int)group);
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        transactions.Add(new T { TransactionNumber = Convert.ToInt32(reader["TransactionNumber"]), Status = (TransactionStatusGroup)Convert.ToInt32(reader["Status"]) });
                    }
                }
            }
            return transactions;
        }
    }
}
