namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    using System.Xml.Serialization;

    /// <summary>
    /// Defines authorization acquisition (authorize as a utility) for chip card.
    /// </summary>
    public class EmvZeroAuthorizationRequest
    {
        /// <summary>
        /// The port specified flag.
        /// </summary>
        private bool portSpecified;

        /// <summary>
        /// The operator identifier specified flag.
        /// </summary>
        private bool operatorIdSpecified;

        /// <summary>
        /// The user trace specified flag.
        /// </summary>
        private bool userTraceSpecified;

        /// <summary>
        /// The account specified flag.
        /// </summary>
        private bool accountSpecified;

        /// <summary>
        /// The memo specified flag.
        /// </summary>
        private bool memoSpecified;

        /// <summary>
        /// Gets or sets the  Host.
        /// </summary>
        /// <value>
        /// The  Host.
        /// </value>
        [XmlElement("HostOrIP")]
        public string Host { get; set; }

        /// <summary>
        /// Gets or sets the  merchant identifier.
        /// </summary>
        /// <value>
        /// The  merchant identifier.
        /// </value>
        [XmlElement("MerchantID")]
        public string MerchantId { get; set; }

        /// <summary>
        /// Gets or sets the  Terminal identifier.
        /// </summary>
        /// <value>
        /// The  Terminal identifier.
        /// </value>
        [XmlElement("TerminalID")]
        public string TerminalId { get; set; }

        /// <summary>
        /// Gets or sets the transaction code.
        /// </summary>
        /// <value>
        /// The transaction code.
        /// </value>
        [XmlElement("TranCode")]
        public string TransactionCode { get; set; }

        /// <summary>
        /// Gets or sets the secure device label.
        /// </summary>
        /// <value>
        /// The secure device label.
        /// </value>
        [XmlElement("SecureDevice")]
        public string SecureDeviceLabel { get; set; }

        /// <summary>
        /// Gets or sets the pin pad com port.
        /// </summary>
        /// <value>
        /// The pin pad com port.
        /// </value>
        [XmlElement("ComPort")]
        public string DeviceComPort { get; set; }

        /// <summary>
        /// Gets or sets the invoice number.
        /// </summary>
        /// <value>
        /// The invoice number.
        /// </value>
        [XmlElement("InvoiceNo")]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Gets or sets the reference number.
        /// </summary>
        /// <value>
        /// The reference number.
        /// </value>
        [XmlElement("RefNo")]
        public string ReferenceNumber { get; set; }

        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>
        /// The amount.
        /// </value>
        [XmlElement("Amount")]
        public AmountRequestPart Amount { get; set; }

        /// <summary>
        /// Gets or sets the sequence number.
        /// </summary>
        /// <value>
        /// The sequence number.
        /// </value>
        [XmlElement("SequenceNo")]
        public string SequenceNumber { get; set; }
        /// <summary>
        /// Gets or sets the duplicate.
        /// </summary>
        /// <value>
        /// The duplicate.
        /// </value>
        [XmlElement("Duplicate")]
        public string Duplicate { get; set; }
        /// <summary>
        /// Gets or sets the partial authorization.
        /// </summary>
        /// <value>
        /// The partial authorization.
        /// </value>
        [XmlElement("PartialAuth")]
        public string PartialAuthorization { get; set; }
        /// <summary>
        /// Gets or sets the record number.
        /// </summary>
        /// <value>
        /// The record number.
        /// </value>
        [XmlElement("RecordNo")]
        public string RecordNumber { get; set; }
        /// <summary>
        /// Gets or sets the frequency.
        /// </summary>
        /// <value>
        /// The frequency.
        /// </value>
        [XmlElement("Frequency")]
        public string Frequency { get; set; }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        [XmlElement("IpPort")]
        public string Port { get; set; }
        /// <summary>
        /// Gets or sets the operator identifier.
        /// </summary>
        /// <value>
        /// The operator identifier.
        /// </value>
        [XmlElement("OperatorID")]
        public string OperatorId { get; set; }
        /// <summary>
        /// Gets or sets the user trace.
        /// </summary>
        /// <value>
        /// The user trace.
        /// </value>
        [XmlElement("UserTrace")]
        public string UserTrace { get; set; }
        /// <summary>
        /// Gets or sets the account.
        /// </summary>
        /// <value>
        /// The account.
        /// </value>
        [XmlElement("Account")]
        public AccountRequestPart Account { get; set; }
        /// <summary>
        /// Gets or sets the memo.
        /// </summary>
        /// <value>
        /// The memo.
        /// </value>
        [XmlElement("Memo")]
        public string Memo { get; set; }
        /// <summary>
        /// Gets or sets the amount ok.
        /// </summary>
        /// <value>
        /// The amount ok.
        /// </value>
        [XmlElement("OKAmount")]
        public string OKAmount { get; set; }

        /// <summary>
        /// Gets a value indicating whether [port specified].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [port specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool PortSpecified { get { return true; } set { portSpecified = value; } }
        /// <summary>
        /// Gets a value indicating whether [operator identifier specified].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [operator identifier specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool OperatorIdSpecified { get { return true; } set { operatorIdSpecified = value; } }

        /// <summary>
        /// Gets a value indicating whether [user trace specified].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [user trace specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool UserTraceSpecified { get { return true; } set { userTraceSpecified = value; } }
        /// <summary>
        /// Gets a value indicating whether [account specified].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [account specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool AccountSpecified { get { return true; } set { accountSpecified = value; } }
        /// <summary>
        /// Gets a value indicating whether [memo specified].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [memo specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool MemoSpecified { get { return true; } set { memoSpecified = value; } }
        /// <summary>
        /// Gets a value indicating whether [amount ok specified].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [amount ok specified]; otherwise, <c>false</c>.
        /// </value>
        [XmlIgnore]
        public bool AmountOKSpecified { get { return true; } set { } }
    }
}

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    using System.Xml.Serialization;

    /// <summary>
    /// Defines pre paid issue transaction.
    /// </summary>
    public class PrePaidIssueRequest : PrePaidBaseRequest
    {
        /// <summary>
        /// Gets or sets the transaction code.
        /// </summary>
        /// <value>
        /// The transaction code.
        /// </value>
        [XmlElement("TranCode")]
        public override string TransactionCode { get; set; }
    }
}

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    using System.Xml.Serialization;

    /// <summary>
    /// Defines pre paid reload transaction.
    /// </summary>
    public class PrePaidReloadRequest : PrePaidBaseRequest
    {
        /// <summary>
        /// Gets or sets the transaction code.
        /// </summary>
        /// <value>
        /// The transaction code.
        /// </value>
        [XmlElement("TranCode")]
        public override string TransactionCode { get; set; }
    }
}

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    using System.Xml.Serialization;

    /// <summary>
    /// Defines return transaction.
    /// </summary>
    public class PrePaidReturnRequest : PrePaidBaseRequest
    {
        /// <summary>
        /// Gets or sets the transaction code.
        /// </summary>
        /// <value>
        /// The transaction code.
        /// </value>
        [XmlElement("TranCode")]
        public override string TransactionCode { get; set; }
    }
}

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    using System.Xml.Serialization;

    /// <summary>
    /// Defines pre paid sale transaction.
    /// </summary>
    public class PrePaidSaleRequest : PrePaidBaseRequest
    {
        /// <summary>
        /// Gets or sets the transaction code.
        /// </summary>
        /// <value>
        /// The transaction code.
        /// </value>
        [XmlElement("TranCode")]
        public override string TransactionCode { get; set; }
    }
}

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    using System.Xml.Serialization;

    /// <summary>
    /// Defines pre paid void sale transaction.
    /// </summary>
    public class PrePaidVoidSaleRequest : PrePaidBaseRequest
    {
        /// <summary>
        /// Gets or sets the transaction code.
        /// </summary>
        /// <value>
        /// The transaction code.
        /// </value>
        [XmlElement("TranCode")]
        public override string TransactionCode { get; set; }

        /// <summary>
        /// Gets or sets the authorization code.
        /// </summary>
        /// <value>
        /// The authorization code.
        /// </value>
        [XmlElement("AuthCode")]
        public string AuthorizationCode { get; set; }

        /// <summary>
        /// Gets or sets the process data of the sale being voided.
        /// </summary>
        [XmlElement("ProcessData")]
        public string TransactionProcessID { get; set; }
    }
}

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    using System.Xml.Serialization;

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Defines TStream field.
    /// </summary>
    /// <typeparam name="T">The type of request.</typeparam>
    [XmlRoot("TStream")]
    public partial class GallariaRequest<T>
    {
        /// <summary>
        /// Gets or sets the Transaction.
        /// </summary>
        /// <value>
        /// The Transaction.
        /// </value>
        [XmlElement("Transaction")]
        public T Transaction { get; set; }
    }
}

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests
{
    using System.Xml.Serialization;

    // ReSharper disable once InconsistentNaming
    // ReSharper disable once InconsistentNaming
    /// <summary>
    /// Defines TStream for admin request.
    /// </summary>
    /// <typeparam name="T">The type of request.</typeparam>
    [XmlRoot("TStream")]
    public class GallariaAdminRequest<T>
    {
        /// <summary>
        /// Gets or sets the admin.
        /// </summary>
        /// <value>
        /// The admin.
        /// </value>
        [XmlElement("Admin")]
        public T Admin { get; set; }
    }
}
