/*
 * Maps a payment row to its ID, transaction number and last four digits, and writes the same three
 * back. Other columns of the row are neither loaded nor filled by FillRecord. IdFieldName makes
 * the Id column the key.
 */
using System.Collections.Generic;
using System.Data;
using ValraVia.DataAccess;
using ValraVia.DataAccess.Helpers;

namespace ValraVia.Data.RMS.Models
{
    /// <summary>
    /// ValraViaPayment row: the card payment recorded for a tender entry, keyed by ID.
    /// </summary>
    public class ValraViaPaymentEntity : EntityBase<ValraViaPaymentEntity>
    {
        protected override void FillFromRecord(IDataRecord record)
        {
            Id = Utility.ConvertToInt(record[ValraViaPaymentFieldNames.Id]);
            TransactionNumber = Utility.ConvertToInt(record[ValraViaPaymentFieldNames.TransactionNumber]);
            AccountLastFour = Utility.ConvertToString(record[ValraViaPaymentFieldNames.AccountLastFour]);
        }

        protected override void FillRecord(Dictionary<string, object> record)
        {
            record[ValraViaPaymentFieldNames.Id] = Id;
            record[ValraViaPaymentFieldNames.TransactionNumber] = TransactionNumber;
            record[ValraViaPaymentFieldNames.AccountLastFour] = AccountLastFour;
        }

        public override object RecordId { get; set; }

        public override string IdFieldName
        {
            get { return ValraViaPaymentFieldNames.Id; }
        }

        public int Id { get; set; }
        /// <summary>
        /// Held as int here, while the adjustment entity holds TransactionNumber as long.
        /// </summary>
        public int TransactionNumber { get; set; }
        public string AccountLastFour { get; set; }
    }
}
