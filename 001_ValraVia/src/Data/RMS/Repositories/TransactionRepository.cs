/*
 * Reads sales from the Transaction table by status group. GetTransactions builds its own
 * repository and lets the caller pick a RetailTransaction subtype, creating each result with new
 * T() and filling it through Load.
 */
using System.Collections.Generic;
using ValraVia.Data.RMS.DataContext;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Sales in the Transaction table.
    /// </summary>
    public class TransactionRepository : RepositoryBase<RetailTransaction>, ITransactionRepository
    {
        public override DatabaseTable PrimaryTable
        {
            get { return DatabaseTable.Transaction; }
        }

        /// <summary>
        /// The sales whose Status is the group.
        /// </summary>
        public static IEnumerable<T> GetTransactions<T>(TransactionStatusGroup group) where T : RetailTransaction, new()
        {
            var repository = new TransactionRepository();
            return repository.Query("SELECT * FROM " + repository.TableName + " WHERE [" + TransactionFieldNames.Status + "] = @Status",
                                    record => (T)new T().Load(record), Parameter("@Status", (int)group));
        }
    }
}
