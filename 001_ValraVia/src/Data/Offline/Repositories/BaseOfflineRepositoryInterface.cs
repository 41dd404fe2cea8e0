using System.Collections.Generic;
using System.Linq;

namespace ValraVia.Data.Offline.Repositories
{
    /// <summary>
    /// Generic offline store keyed by integer ids; T is read from and written to a single table.
    /// Insert returns the stored row so callers see values the database assigns.
    /// </summary>
    public interface BaseOfflineRepositoryInterface<T>
    {
        /// <summary>
        /// Returns an item based on id.
        /// </summary>
        /// <param name="id">the ID of the item you wish to return</param>
        /// <returns>a type T from the database table stated in TableName</returns>
        T Get(int id);

        /// <summary>
        /// Returns all items in the database
        /// </summary>
        /// <returns>a list of all T records in the database</returns>
        List<T> All();

        /// <summary>
        /// Determines if there's a record in the table based on the database ID
        /// </summary>
        /// <param name="id">the id of the record to check for</param>
        /// <returns>true of it exists, false otherwise</returns>
        bool Exists(int id);

        /// <summary>
        /// This method determines if there's any records in the table.
        /// </summary>
        /// <returns>true of any, false otherwise</returns>
        bool Any();

        /// <summary>
        /// Returns the count of records in this table.
        /// </summary>
        /// <returns>int</returns>
        int Count();

        /// <summary>
        ///  Inserts and item based on its model, returns the same item from db.
        /// </summary>
        /// <param name="entityRecord">the item to insert</param>
        /// <returns>the same item of type T fetched from the database.</returns>
        T Insert(T entityRecord);

        /// <summary>
        /// Updates to database the record 
        /// </summary>
        /// <param name="toUpdate">the model to update based on ID</param>
        void Update(T toUpdate);

        /// <summary>
        /// Deletes an item from the database.
        /// </summary>
        /// <param name="id">the id of the item to delete in the database.</param>
        void Delete(int id);
    }
}
