/*
 * Maps a Transaction row to and from the two columns this program uses, through the base class's
 * FillFromRecord and FillRecord hooks. Status is stored as an int and cast to
 * TransactionStatusGroup in both directions, so a number with no matching member still loads as
 * that number. IdFieldName makes TransactionNumber the key column.
 */
using System.Collections.Generic;
using System.Data;
using ValraVia.Data.RMS.Models;
using ValraVia.DataAccess;
using ValraVia.DataAccess.Helpers;

namespace ValraVia.Data.RMS.DataContext
{
    /// <summary>
    /// A sale of the Transaction table, as far as the configuration window looks at it; keyed by
    /// TransactionNumber.
    /// </summary>
    public class RetailTransaction : EntityBase<RetailTransaction>
    {
        protected override void FillFromRecord(IDataRecord record)
        {
            TransactionNumber = Utility.ConvertToInt(record[TransactionFieldNames.TransactionNumber]);
            Status = (TransactionStatusGroup)Utility.ConvertToInt(record[TransactionFieldNames.Status]);
        }

        protected override void FillRecord(Dictionary<string, object> record)
        {
            record[TransactionFieldNames.TransactionNumber] = TransactionNumber;
            record[TransactionFieldNames.Status] = (int)Status;
        }

        public override object RecordId { get; set; }

        public override string IdFieldName
        {
            get { return TransactionFieldNames.TransactionNumber; }
        }

        public int TransactionNumber { get; set; }

        public TransactionStatusGroup Status { get; set; }
    }
}
