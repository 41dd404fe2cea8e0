namespace ValraVia.EPayment.TransactionDataSchema
{
    /// <summary>
    /// A payment as the EPayment (facade) service records it.
    /// </summary>
    public class EPaymentRecord
    {
        public string TranCode { get; set; }

        public string Account { get; set; }

        public string RefNo { get; set; }

        public string ApprovalNumber { get; set; }

        public string Source { get; set; }

        public VerticalMarketType VerticalMarket { get; set; }

        /// <summary>The record number (card token) of the payment.</summary>
        public string SequenceNumber { get; set; }

        public string BatchNumber { get; set; }

        public string CardType { get; set; }

        public string EntryType { get; set; }

        /// <summary>The processor's process id of the payment.</summary>
        public string UplReferenceNumber { get; set; }

        public string Track1 { get; set; }

        public string Track2 { get; set; }

        public string StreetAddress { get; set; }

        public string PostalCode { get; set; }
    }
}
