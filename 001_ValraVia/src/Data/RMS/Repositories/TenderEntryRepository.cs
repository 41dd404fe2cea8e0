/*
 * Queries TenderEntry rows through the base repository's Query and Parameter helpers, with the
 * table chosen by PrimaryTable. A lookup by transaction returns that transaction's entries in ID
 * order. A lookup by ID returns the first match, or null.
 */
using System.Collections.Generic;
using System.Linq;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Reads and writes the TenderEntry table of the store database.
    /// </summary>
    public class TenderEntryRepository : RepositoryBase<TenderEntryEntity>, ITenderEntryRepository
    {
        public TenderEntryRepository()
        {
        }

        public override DatabaseTable PrimaryTable
        {
            get { return DatabaseTable.TenderEntry; }
        }

        public IEnumerable<TenderEntryEntity> GetTenderEntriesByTransactionNumber(int transactionNumber)
        {
            // Column names are bracketed as identifiers, and the transaction number is passed as a
            // parameter.
            return Query("SELECT * FROM " + TableName + " WHERE [" + TenderEntryFieldNames.TransactionNumber + "] = @TransactionNumber ORDER BY [" + TenderEntryFieldNames.Id + "]",
                         Parameter("@TransactionNumber", transactionNumber));
        }

        public TenderEntryEntity GetById(int id)
        {
            return Query("SELECT * FROM " + TableName + " WHERE [" + TenderEntryFieldNames.Id + "] = @ID", Parameter("@ID", id)).FirstOrDefault();
        }
    }
}
