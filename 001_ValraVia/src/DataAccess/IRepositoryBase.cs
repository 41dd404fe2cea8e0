using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace ValraVia.DataAccess
{
    /// <summary>
    /// Base repository over PrimaryTable. The ConnectAndRun overloads open a connection for the
    /// action or function, and Get and Exists look up by the model passed in.
    /// </summary>
    public interface IRepositoryBase<TModel> where TModel : EntityBase<TModel>
    {
        /// <summary>
        /// Returns the count of records in the primary table.
        /// </summary>
        int Count();

        /// <summary>
        /// Returns the stored record matching the specified model.
        /// </summary>
        TModel Get(TModel toGet);

        /// <summary>
        /// Returns all records in the primary table.
        /// </summary>
        IEnumerable<TModel> All();

        /// <summary>
        /// Determines if a record matching the specified model exists.
        /// </summary>
        bool Exists(TModel exists);

        /// <summary>
        /// Saves all of the specified records.
        /// </summary>
        void SaveMany(IEnumerable<TModel> allToSave);

        /// <summary>
        /// Deletes all of the specified records.
        /// </summary>
        void DeleteMany(IEnumerable<TModel> allToDelete);

        /// <summary>
        /// Opens a connection and runs the specified action on it.
        /// </summary>
        void ConnectAndRun(Action<SqlConnection> action);

        /// <summary>
        /// Opens a connection and runs the specified function on it.
        /// </summary>
        TModel ConnectAndRun(Func<SqlConnection, TModel> func);

        /// <summary>
        /// the table the repository works on
        /// </summary>
        DatabaseTable PrimaryTable { get; }
    }
}
