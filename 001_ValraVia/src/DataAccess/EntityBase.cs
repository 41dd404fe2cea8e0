using System;
using System.Collections.Generic;
using System.Data;

namespace ValraVia.DataAccess
{
    /// <summary>
    /// Base of the store database entities: a row is read into the entity with Load and written
    /// from it with ToRecord, keyed by the IdFieldName column.
    /// </summary>
    public abstract class EntityBase<T> where T : EntityBase<T>
    {
        /// <summary>
        /// Sets the entity's members from the columns of the record.
        /// </summary>
        protected abstract void FillFromRecord(IDataRecord record);

        /// <summary>
        /// Writes the entity's members into the record, keyed by column name.
        /// </summary>
        protected abstract void FillRecord(Dictionary<string, object> record);

        /// <summary>
        /// Value of the id column of the row the entity was read from.
        /// </summary>
        public abstract object RecordId { get; set; }

        /// <summary>
        /// Name of the id column.
        /// </summary>
        public abstract string IdFieldName { get; }

        /// <summary>
        /// Fills the entity from the record and takes RecordId from its id column.
        /// </summary>
        public T Load(IDataRecord record)
        {
            FillFromRecord(record);
            RecordId = record[IdFieldName];
            return (T)this;
        }

        /// <summary>
        /// Returns the column values of the entity, keyed by column name (case is ignored).
        /// </summary>
        public Dictionary<string, object> ToRecord()
        {
            var record = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            FillRecord(record);
            return record;
        }
    }
}
