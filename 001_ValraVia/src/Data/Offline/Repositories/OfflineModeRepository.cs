/*
 * Stores offline-mode entries in a SQLite file; Run opens and closes a connection for every call.
 * Building a repository creates the folder and the table when they are missing, so each instance
 * is ready for use. The static helpers build a new instance on DatabasePath every time. Reads that
 * return entries order them by Id, and the unprocessed checks treat every status except Processed
 * as still to send.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SQLite;
using ValraVia.Data.Enums;
using ValraVia.Data.Offline.Models;

namespace ValraVia.Data.Offline.Repositories
{
    /// <summary>
    /// Keeps the offline mode entries in a local SQLite file; the table is created when missing.
    /// </summary>
    public class OfflineModeRepository : IOfflineModeRepository
    {
        /// <summary>
        /// Set once by the constructor; each Run opens a fresh connection to this file.
        /// </summary>
        private readonly string _databasePath;

        /// <summary>
        /// File used by the default constructor and the static members; set it before they are used.
        /// </summary>
        public static string DatabasePath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BelraLio", "ValraVia", "OfflineMode.db3");

        public OfflineModeRepository() : this(DatabasePath)
        {
        }

        public OfflineModeRepository(string databasePath)
        {
            _databasePath = databasePath;
            // GetFullPath runs first so that a bare file name still yields a directory.
            // CreateDirectory does nothing when the folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(databasePath)));
            // Runs on every construction; CreateTable adds the table when it is absent and leaves
            // existing rows alone.
            Run(db => db.CreateTable<OfflineModeEntity>());
        }

        /// <summary>
        /// Returns the count of stored entries not yet processed.
        /// </summary>
        public static int GetUnprocessedTransactionCount()
        {
            // Each call builds a repository, which repeats the directory and table setup before
            // counting.
            return new OfflineModeRepository().CountUnProcessed();
        }

        /// <summary>
        /// Puts the stored entries that failed back to pending, so they are sent again.
        /// </summary>
        public static void ResendFailedTransactions()
        {
            new OfflineModeRepository().ResetErrorsToPending();
        }

        public OfflineModeEntity Get(int id)
        {
            // Find returns null when no row has this id; Exists relies on that.
            return Run(db => db.Find<OfflineModeEntity>(id));
        }

        public List<OfflineModeEntity> All()
        {
            return Run(db => db.Table<OfflineModeEntity>().OrderBy(e => e.Id).ToList());
        }

        public bool Exists(int id)
        {
            return Get(id) != null;
        }

        public bool Any()
        {
            return Count() > 0;
        }

        public int Count()
        {
            return Run(db => db.Table<OfflineModeEntity>().Count());
        }

        public OfflineModeEntity Insert(OfflineModeEntity entityRecord)
        {
            return Run(db =>
            {
                db.Insert(entityRecord);
                // Reads the row back by the entity's Id after the insert and returns that stored
                // copy. Get, unlike Find, throws when no row matches.
                return db.Get<OfflineModeEntity>(entityRecord.Id);
            });
        }

        public void Update(OfflineModeEntity toUpdate)
        {
            Run(db => db.Update(toUpdate));
        }

        public void Delete(int id)
        {
            Run(db => db.Delete<OfflineModeEntity>(id));
        }

        public int CountUnProcessed()
        {
            // Every status except Processed is counted, so pending and failed entries are counted
            // alike.
            return Run(db => db.Table<OfflineModeEntity>().Count(e => e.Status != OfflineModeProcessingStatus.Processed));
        }

        public void ResetErrorsToPending()
        {
            // Raw SQL, so the OfflineMode table name here must match the table OfflineModeEntity
            // maps to. Every row that is not Processed becomes Pending, including rows already
            // Pending. For example, the statuses Pending, Processed, X become Pending, Processed,
            // Pending.
            Run(db => db.Execute("UPDATE OfflineMode SET Status = ? WHERE Status <> ?", OfflineModeProcessingStatus.Pending, OfflineModeProcessingStatus.Processed));
        }

        public void ClearProcessedRecords()
        {
            // Removes only rows marked Processed; rows still to be sent stay.
            Run(db => db.Table<OfflineModeEntity>().Delete(e => e.Status == OfflineModeProcessingStatus.Processed));
        }

        public OfflineModeEntity FirstOrDefault()
        {
            return Run(db => db.Table<OfflineModeEntity>().OrderBy(e => e.Id).FirstOrDefault());
        }

        public int CountByStatus(OfflineModeProcessingStatus status)
        {
            return Run(db => db.Table<OfflineModeEntity>().Count(e => e.Status == status));
        }

        public OfflineModeEntity ByInvoiceNumber(string invoiceNumber)
        {
            // When several entries share the invoice number, the one with the lowest Id is
            // returned. When none match, the result is null.
            return Run(db => db.Table<OfflineModeEntity>().Where(e => e.InvoiceNumber == invoiceNumber).OrderBy(e => e.Id).FirstOrDefault());
        }

        public bool ExistsForValraViaPaymentEntityId(int valraviaPaymentEntityId)
        {
            return ByValraViaPaymentEntityId(valraviaPaymentEntityId) != null;
        }

        public OfflineModeEntity ByValraViaPaymentEntityId(int valraviaPaymentEntityId)
        {
            return Run(db => db.Table<OfflineModeEntity>().Where(e => e.ValraViaPaymentEntityId == valraviaPaymentEntityId).OrderBy(e => e.Id).FirstOrDefault());
        }

        public IEnumerable<OfflineModeEntity> ByStatus(OfflineModeProcessingStatus status)
        {
            // ToList runs the query while the connection is still open. A lazy query returned from
            // here would run only after Run had closed the connection; All relies on the same
            // rule.
            return Run(db => db.Table<OfflineModeEntity>().Where(e => e.Status == status).OrderBy(e => e.Id).ToList());
        }

        /// <summary>
        /// Opens the file for the call and closes it afterwards.
        /// </summary>
        private T Run<T>(Func<SQLiteConnection, T> func)
        {
            using (var db = new SQLiteConnection(_databasePath))
            {
                // func must finish all of its database work inside this call; nothing it returns
                // may still need the connection.
                return func(db);
            }
        }
    }
}
