using System.Collections.Generic;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;

namespace ValraVia.Data.RMS.Repositories
{
    /// <summary>
    /// Tender lines in the TenderEntry table.
    /// </summary>
    public interface ITenderEntryRepository : IRepositoryBase<TenderEntryEntity>
    {
        /// <summary>
        /// Returns the tender entries of the transaction in entry (ID) order.
        /// </summary>
        IEnumerable<TenderEntryEntity> GetTenderEntriesByTransactionNumber(int transactionNumber);

        /// <summary>
        /// Returns the tender entry with the given id, or null.
        /// </summary>
        TenderEntryEntity GetById(int id);
    }
}
