using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ValraVia.Data.RMS;

namespace ValraVia.DataAccess
{
    /// <summary>
    /// Repository over one table of the store database. Rows are read into TModel with Load and
    /// written from ToRecord, keyed by the model's id column; every value goes as a parameter.
    /// </summary>
    public abstract class RepositoryBase<TModel> : IRepositoryBase<TModel> where TModel : EntityBase<TModel>, new()
    {
        /// <summary>
        /// Uses the current store database connection string.
        /// </summary>
        protected RepositoryBase() : this(RetailStoreDbConnectionStringBuilder.GetCurrentConnectionString())
        {
        }

        protected RepositoryBase(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }

        public abstract DatabaseTable PrimaryTable { get; }

        /// <summary>
        /// The table name in brackets, as named by PrimaryTable.
        /// </summary>
        protected virtual string TableName
        {
            get { return "[" + PrimaryTable + "]"; }
        }

        private static string IdFieldName
        {
            get { return new TModel().IdFieldName; }
        }

        public int Count()
        {
            return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM " + TableName));
        }

        public TModel Get(TModel toGet)
        {
            return Query("SELECT * FROM " + TableName + " WHERE [" + IdFieldName + "] = @Id", Parameter("@Id", KeyOf(toGet))).FirstOrDefault();
        }

        public IEnumerable<TModel> All()
        {
            return Query("SELECT * FROM " + TableName);
        }

        public bool Exists(TModel exists)
        {
            return Get(exists) != null;
        }

        /// <summary>
        /// Updates the rows that exist and inserts the others. A new row (its id still 0) leaves its
        /// identity column out and is read back, so it takes the id the database gives.
        /// </summary>
        public void SaveMany(IEnumerable<TModel> allToSave)
        {
            foreach (var model in allToSave)
            {
                var isNew = Convert.ToInt64(KeyOf(model) ?? 0) == 0;
                var record = model.ToRecord();
                if (isNew)
                    record.Remove(IdFieldName);
                var parameters = record.Select(c => Parameter("@" + c.Key, c.Value)).ToArray();
                var sql = !isNew && Exists(model)
                    ? "UPDATE " + TableName + " SET " + string.Join(", ", record.Keys.Where(k => !k.Equals(IdFieldName, StringComparison.OrdinalIgnoreCase)).Select(k => "[" + k + "] = @" + k)) +
                      " WHERE [" + IdFieldName + "] = @" + IdFieldName
                    : "INSERT INTO " + TableName + " (" + string.Join(", ", record.Keys.Select(k => "[" + k + "]")) + ") VALUES (" +
                      string.Join(", ", record.Keys.Select(k => "@" + k)) + ")";
                if (isNew)
                    Query(sql + "; SELECT * FROM " + TableName + " WHERE [" + IdFieldName + "] = SCOPE_IDENTITY()", model.Load, parameters);
                else
                    Execute(sql, parameters);
            }
        }

        public void DeleteMany(IEnumerable<TModel> allToDelete)
        {
            foreach (var model in allToDelete)
            {
                Execute("DELETE FROM " + TableName + " WHERE [" + IdFieldName + "] = @Id", Parameter("@Id", KeyOf(model)));
            }
        }

        public void ConnectAndRun(Action<SqlConnection> action)
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                action(connection);
            }
        }

        public TModel ConnectAndRun(Func<SqlConnection, TModel> func)
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                return func(connection);
            }
        }

        /// <summary>
        /// Runs the query and returns its rows as models.
        /// </summary>
        protected List<TModel> Query(string sql, params SqlParameter[] parameters)
        {
            return Query(sql, record => new TModel().Load(record), parameters);
        }

        /// <summary>
        /// Runs the query and returns its rows as read by read.
        /// </summary>
        protected List<T> Query<T>(string sql, Func<IDataRecord, T> read, params SqlParameter[] parameters)
        {
            var rows = new List<T>();
            ConnectAndRun(connection =>
            {
                using (var reader = Command(connection, sql, parameters).ExecuteReader())
                {
                    while (reader.Read())
                    {
                        rows.Add(read(reader));
                    }
                }
            });
            return rows;
        }

        /// <summary>
        /// Runs the query and returns the first column of its first row, or null when there is none.
        /// </summary>
        protected object Scalar(string sql, params SqlParameter[] parameters)
        {
            object value = null;
            ConnectAndRun(connection => value = Command(connection, sql, parameters).ExecuteScalar());
            return value;
        }

        /// <summary>
        /// Runs the statement and returns the number of rows it changed.
        /// </summary>
        protected int Execute(string sql, params SqlParameter[] parameters)
        {
            var rows = 0;
            ConnectAndRun(connection => rows = Command(connection, sql, parameters).ExecuteNonQuery());
            return rows;
        }

        protected static SqlParameter Parameter(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        private static SqlCommand Command(SqlConnection connection, string sql, params SqlParameter[] parameters)
        {
            var command = new SqlCommand(sql, connection);
            command.Parameters.AddRange(parameters);
            return command;
        }

        /// <summary>
        /// The id the model was read with, or else the value of its id column.
        /// </summary>
        private static object KeyOf(TModel model)
        {
            return model.RecordId ?? model.ToRecord()[model.IdFieldName];
        }
    }
}
