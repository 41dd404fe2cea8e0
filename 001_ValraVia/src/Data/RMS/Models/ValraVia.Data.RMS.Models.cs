/*
 * Groups column-name strings for transaction, transaction entry, tender, tender entry, payment and
 * payment-adjustment rows, one class per row kind, each class holding only public const strings.
 * Code can use these constants instead of spelling column names inline. Several classes repeat the
 * same string, such as "ID" or "TransactionNumber", so renaming a shared column means changing it
 * in every class that holds it. Each string spells its member's name, apart from the capitalised
 * ID suffix, except TransactionFieldNames.RecordTime.
 */
namespace ValraVia.Data.RMS.Models
{
    /// <summary>
    /// Column names for rows holding both a TransactionEntryID and a ValraViaPaymentID. Every value
    /// in this file is const, so it is compiled into calling assemblies; after changing one,
    /// rebuild every caller or it keeps using the old name.
    /// </summary>
    public class ValraViaPaymentAdjustmentFieldNames
    {
        public const string Id = "ID";
        public const string TransactionEntryId = "TransactionEntryID";
        public const string TransactionNumber = "TransactionNumber";
        public const string ValraViaPaymentId = "ValraViaPaymentID";
        /// <summary>
        /// The same string also appears as ValraViaPaymentFieldNames.AccountLastFour, so changing
        /// one spelling does not change the other.
        /// </summary>
        public const string AccountLastFour = "AccountLastFour";
        public const string TipAmount = "TipAmount";
    }

    /// <summary>
    /// Names for item-line rows; TransactionNumber and StoreID use the same strings as the matching
    /// members of TransactionFieldNames.
    /// </summary>
    public class TransactionEntryFieldNames
    {
        public const string Id = "ID";
        public const string TransactionNumber = "TransactionNumber";
        public const string StoreId = "StoreID";
        public const string FullPrice = "FullPrice";
        public const string ItemId = "ItemID";
        public const string Price = "Price";
        public const string PriceSource = "PriceSource";
        public const string Quantity = "Quantity";
        public const string SalesRepId = "SalesRepID";
        public const string Comment = "Comment";
        public const string ItemType = "ItemType";
    }

    /// <summary>
    /// The widest set here; ID, TransactionNumber and CashierID repeat strings that the transaction
    /// and transaction-entry classes also define.
    /// </summary>
    public class ValraViaPaymentFieldNames
    {
        public const string Id = "ID";
        public const string ParentId = "ParentID";
        public const string TransactionNumber = "TransactionNumber";
        public const string CashierId = "CashierID";
        public const string ValraViaCardOnFileId = "ValraViaCardOnFileID";
        public const string RequestType = "RequestType";
        public const string PaymentType = "PaymentType";
        public const string PaymentProcessorType = "PaymentProcessorType";
        public const string CardType = "CardType";
        public const string AccountNumber = "AccountNumber";
        public const string AccountLastFour = "AccountLastFour";
        public const string AccountExpiration = "AccountExpiration";
        public const string TransactionType = "TransactionType";
        public const string TransactionCode = "TransactionCode";
        public const string InvoiceNumber = "InvoiceNumber";
        public const string RequestedAmount = "RequestedAmount";
        public const string AuthorizedAmount = "AuthorizedAmount";
        public const string AuthorizationCode = "AuthorizationCode";
        public const string ReferenceNumber = "ReferenceNumber";
        public const string AcquirerReferenceData = "AcquirerReferenceData";
        public const string RecordNumber = "RecordNumber";
        public const string ProcessData = "ProcessData";
        public const string FrequencyType = "FrequencyType";
        public const string ValraViaVersion = "ValraViaVersion";
    }

    /// <summary>
    /// Names for tender definitions, while TenderEntryFieldNames below names the per-transaction
    /// entries.
    /// </summary>
    public class TenderFieldNames
    {
        public const string Id = "ID";
        public const string Description = "Description";
        public const string Code = "Code";
        public const string AdditionalDetailType = "AdditionalDetailType";
        public const string DisplayOrder = "DisplayOrder";
        public const string AllowMultipleEntries = "AllowMultipleEntries";
        public const string DoNotPopCashDrawer = "DoNotPopCashDrawer";
        public const string PreventOverTendering = "PreventOverTendering";
        public const string MaximumAmount = "MaximumAmount";
    }

    public class TenderEntryFieldNames
    {
        public const string Id = "ID";
        public const string TransactionNumber = "TransactionNumber";
        /// <summary>
        /// "TenderID" pairs the "Tender" prefix with the same ID suffix used by
        /// TenderFieldNames.Id.
        /// </summary>
        public const string TenderId = "TenderID";
        public const string Description = "Description";
        public const string Amount = "Amount";
        public const string AccountHolder = "AccountHolder";
        public const string AmountForeign = "AmountForeign";
        public const string CreditCardNumber = "CreditCardNumber";
        public const string CreditCardApprovalCode = "CreditCardApprovalCode";
        public const string CreditCardExpiration = "CreditCardExpiration";
    }
    /// <summary>
    /// Unlike the other classes, this one defines no Id member; TransactionNumber is the first
    /// column name it lists.
    /// </summary>
    public class TransactionFieldNames
    {
        public const string TransactionNumber = "TransactionNumber";
        public const string StoreId = "StoreID";
        public const string BatchNumber = "BatchNumber";
        /// <summary>
        /// The member name and its column differ: RecordTime resolves to "Time", so search for the
        /// string rather than the member name when matching a schema.
        /// </summary>
        public const string RecordTime = "Time";
        public const string CustomerId = "CustomerID";
        public const string CashierId = "CashierID";
        public const string Total = "Total";
        public const string SalesTax = "SalesTax";
        public const string ReferenceNumber = "ReferenceNumber";
        public const string Status = "Status";
        public const string ExchangeId = "ExchangeID";
        public const string ChannelType = "ChannelType";
        public const string RecallId = "RecallID";
        public const string RecallType = "RecallType";

    }
}
