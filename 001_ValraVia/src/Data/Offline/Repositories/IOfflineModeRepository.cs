using ValraVia.Data.Enums;
using ValraVia.Data.Offline.Models;
using System.Collections.Generic;

namespace ValraVia.Data.Offline.Repositories
{
    /// <summary>
    /// Offline store for payments waiting to be sent. Records move between Pending, Processed and
    /// Error. ByInvoiceNumber returns the first match when several share an invoice number.
    /// FirstOrDefault returns null when the table is empty.
    /// </summary>
    public interface IOfflineModeRepository : BaseOfflineRepositoryInterface<OfflineModeEntity>
    {
        /// <summary>
        /// Returns the count of unprocessed records.
        /// </summary>
        /// <returns>the count of unprocessed records.</returns>
        int CountUnProcessed();

        /// <summary>
        /// Sets all non-processed records to a status of pending.
        /// </summary>
        void ResetErrorsToPending();

        /// <summary>
        /// Clears all processed records
        /// </summary>
        void ClearProcessedRecords();

        /// <summary>
        /// Fetches a single offlinemode record or default.
        /// </summary>
        /// <returns>an offline mode record, null if the return is empty.</returns>
        OfflineModeEntity FirstOrDefault();

        /// <summary>
        /// Counts the records by status
        /// </summary>
        /// <param name="status">the status to filter by for the count</param>
        /// <returns>a count of all records with the specified status.</returns>
        int CountByStatus(OfflineModeProcessingStatus status);

        /// <summary>
        /// Returns a record matching a specified invoice number.
        /// </summary>
        /// <param name="invoiceNumber">invoice number to query by.</param>
        /// <returns>an offline mode request that's first in the list.</returns>
        OfflineModeEntity ByInvoiceNumber(string invoiceNumber);

        /// <summary>
        /// Determines if there's a record for the specified payment entity id.
        /// </summary>
        /// <param name="valraviaPaymentEntityId">the payment entity id to check for</param>
        /// <returns>true if it exists, false otherwise</returns>
        bool ExistsForValraViaPaymentEntityId(int valraviaPaymentEntityId);

        /// <summary>
        /// Returns the record for the specified payment entity id.
        /// </summary>
        /// <param name="valraviaPaymentEntityId">the payment entity id to query by</param>
        /// <returns>the matching offline mode record</returns>
        OfflineModeEntity ByValraViaPaymentEntityId(int valraviaPaymentEntityId);

        /// <summary>
        /// Returns a list of records by status
        /// </summary>
        /// <param name="status">a status to filter.</param>
        /// <returns><![CDATA[IEnumerabale<OfflineModeEntity>]]></returns>
        IEnumerable<OfflineModeEntity> ByStatus(OfflineModeProcessingStatus status);
    }
}
