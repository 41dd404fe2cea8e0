/*
 * Maps a TenderEntry row through its ID and the number of the transaction it belongs to. Only
 * these two columns are loaded, and FillRecord fills only these two.
 */
using System.Collections.Generic;
using System.Data;
using ValraVia.DataAccess;
using ValraVia.DataAccess.Helpers;

namespace ValraVia.Data.RMS.Models
{
    /// <summary>
    /// TenderEntry row: one tender line of a transaction, keyed by ID.
    /// </summary>
    public class TenderEntryEntity : EntityBase<TenderEntryEntity>
    {
        protected override void FillFromRecord(IDataRecord record)
        {
            Id = Utility.ConvertToInt(record[TenderEntryFieldNames.Id]);
            TransactionNumber = Utility.ConvertToInt(record[TenderEntryFieldNames.TransactionNumber]);
        }

        protected override void FillRecord(Dictionary<string, object> record)
        {
            record[TenderEntryFieldNames.Id] = Id;
            record[TenderEntryFieldNames.TransactionNumber] = TransactionNumber;
        }

        public override object RecordId { get; set; }

        public override string IdFieldName
        {
            get { return TenderEntryFieldNames.Id; }
        }

        public int Id { get; set; }
        public int TransactionNumber { get; set; }
    }
}
