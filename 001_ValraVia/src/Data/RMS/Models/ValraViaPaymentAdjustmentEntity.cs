/*
 * Maps a tip adjustment row to its properties and back, with column names from
 * ValraViaPaymentAdjustmentFieldNames. Each row ties a tip amount and the card's last four digits
 * to a transaction entry, a transaction and a payment. IdFieldName makes the Id column the key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValraVia.DataAccess;
using ValraVia.DataAccess.Helpers;

namespace ValraVia.Data.RMS.Models
{
    /// <summary>
    /// ValraViaPaymentAdjustment row: a tip adjustment of a payment, keyed by ID.
    /// </summary>
    public class ValraViaPaymentAdjustmentEntity : EntityBase<ValraViaPaymentAdjustmentEntity>
    {
        protected override void FillFromRecord(IDataRecord record)
        {
            Id = Utility.ConvertToInt(record[ValraViaPaymentAdjustmentFieldNames.Id]);
            TransactionEntryId = Utility.ConvertToInt(record[ValraViaPaymentAdjustmentFieldNames.TransactionEntryId]);
            // TransactionNumber is read with Convert.ToInt64 into a long, while the other entities
            // here hold it as int. A NULL in this column throws InvalidCastException.
            TransactionNumber = Convert.ToInt64(record[ValraViaPaymentAdjustmentFieldNames.TransactionNumber]);
            ValraViaPaymentId = Utility.ConvertToInt(record[ValraViaPaymentAdjustmentFieldNames.ValraViaPaymentId]);
            AccountLastFour = Utility.ConvertToString(record[ValraViaPaymentAdjustmentFieldNames.AccountLastFour]);
            // Kept as decimal, so a tip such as 1.10 goes back to the row exactly as it was read.
            TipAmount = Utility.ConvertToDecimal(record[ValraViaPaymentAdjustmentFieldNames.TipAmount]);
        }

        protected override void FillRecord(Dictionary<string, object> record)
        {
            record[ValraViaPaymentAdjustmentFieldNames.Id] = Id;
            record[ValraViaPaymentAdjustmentFieldNames.TransactionEntryId] = TransactionEntryId;
            record[ValraViaPaymentAdjustmentFieldNames.TransactionNumber] = TransactionNumber;
            record[ValraViaPaymentAdjustmentFieldNames.ValraViaPaymentId] = ValraViaPaymentId;
            record[ValraViaPaymentAdjustmentFieldNames.AccountLastFour] = AccountLastFour;
            record[ValraViaPaymentAdjustmentFieldNames.TipAmount] = TipAmount;
        }

        public override object RecordId { get; set; }

        public override string IdFieldName
        {
            get { return ValraViaPaymentAdjustmentFieldNames.Id; }
        }

        public int Id { get; set; }
        public int TransactionEntryId { get; set; }
        public long TransactionNumber { get; set; }
        public int ValraViaPaymentId { get; set; }
        public string AccountLastFour { get; set; }
        public decimal TipAmount { get; set; }
    }
}
