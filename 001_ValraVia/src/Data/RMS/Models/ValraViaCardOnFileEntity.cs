/*
 * Maps a stored-card row to plain properties and back, one column per property, through the base
 * class's FillFromRecord and FillRecord hooks. Integer columns hold enumeration values that are
 * kept here as int. ExpireDate is read from and written to the AccountExpiration column. Saving
 * also copies AccountLastFour into the AccountNumber column, which loading never reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValraVia.DataAccess;
using ValraVia.DataAccess.Helpers;

namespace ValraVia.Data.RMS.Models
{
    /// <summary>
    /// ValraViaCardOnFile row: a customer's stored card, keyed by ID.
    /// </summary>
    public class ValraViaCardOnFileEntity : EntityBase<ValraViaCardOnFileEntity>
    {
        protected override void FillFromRecord(IDataRecord record)
        {
            Id = Utility.ConvertToInt(record["ID"]);
            CustomerId = Utility.ConvertToInt(record["CustomerID"]);
            TenderType = Utility.ConvertToInt(record["TenderType"]);
            TransactionType = Utility.ConvertToInt(record["TransactionType"]);
            MerchantId = Utility.ConvertToInt(record["MerchantID"]);
            CardType = Utility.ConvertToInt(record["CardType"]);
            CardDataEntryMethod = Utility.ConvertToInt(record["CardDataEntryMethod"]);
            Frequency = Utility.ConvertToInt(record["Frequency"]);
            AccountLastFour = Utility.ConvertToString(record["AccountLastFour"]);
            Cardholder = Utility.ConvertToString(record["Cardholder"]);
            ExpireDate = Utility.ConvertToString(record["AccountExpiration"]);
            ApprovalCode = Utility.ConvertToString(record["ApprovalCode"]);
            CardReference = Utility.ConvertToString(record["CardReference"]);
            // The as byte[] cast gives null, instead of throwing, for DBNull or any value that is
            // not binary.
            SignatureBitmap = record["SignatureBitmap"] as byte[];
            // SignatureValid and Active must hold values, because Convert.ToBoolean throws
            // InvalidCastException on DBNull.
            SignatureValid = Convert.ToBoolean(record["SignatureValid"]);
            ReferenceId = Utility.ConvertToString(record["ReferenceID"]);
            Active = Convert.ToBoolean(record["Active"]);
        }

        protected override void FillRecord(Dictionary<string, object> record)
        {
            record["ID"] = Id;
            record["CustomerID"] = CustomerId;
            record["TenderType"] = TenderType;
            record["TransactionType"] = TransactionType;
            record["MerchantID"] = MerchantId;
            record["CardType"] = CardType;
            record["CardDataEntryMethod"] = CardDataEntryMethod;
            record["Frequency"] = Frequency;
            record["AccountLastFour"] = AccountLastFour;
            // The credit info panel reads the card from AccountNumber.
            record["AccountNumber"] = AccountLastFour;
            record["Cardholder"] = Cardholder;
            record["AccountExpiration"] = ExpireDate;
            record["ApprovalCode"] = ApprovalCode;
            record["CardReference"] = CardReference;
            record["SignatureBitmap"] = SignatureBitmap;
            record["SignatureValid"] = SignatureValid;
            record["ReferenceID"] = ReferenceId;
            record["Active"] = Active;
        }

        public override object RecordId { get; set; }

        public override string IdFieldName
        {
            // The literal ID, the same column name FillFromRecord and FillRecord use for Id.
            get { return "ID"; }
        }

        public int Id { get; set; }
        public int CustomerId { get; set; }
        /// <summary>
        /// Tender type; one is Credit.
        /// </summary>
        public int TenderType { get; set; }
        /// <summary>
        /// A RequestType value.
        /// </summary>
        public int TransactionType { get; set; }
        public int MerchantId { get; set; }
        /// <summary>
        /// A GallariaCardType value.
        /// </summary>
        public int CardType { get; set; }
        /// <summary>
        /// A GallariaEntryMethod value.
        /// </summary>
        public int CardDataEntryMethod { get; set; }
        /// <summary>
        /// A GallariaFrequency value.
        /// </summary>
        public int Frequency { get; set; }
        /// <summary>
        /// Saved into both AccountLastFour and AccountNumber, so a change here changes both columns
        /// on the next save.
        /// </summary>
        public string AccountLastFour { get; set; }
        public string Cardholder { get; set; }
        /// <summary>
        /// maps to the "AccountExpiration" column
        /// </summary>
        public string ExpireDate { get; set; }
        public string ApprovalCode { get; set; }
        /// <summary>
        /// Processor record number of the stored card.
        /// </summary>
        public string CardReference { get; set; }
        public byte[] SignatureBitmap { get; set; }
        public bool SignatureValid { get; set; }
        /// <summary>
        /// Card id the processor gave in the invoice inquiry.
        /// </summary>
        public string ReferenceId { get; set; }
        public bool Active { get; set; }
    }
}
