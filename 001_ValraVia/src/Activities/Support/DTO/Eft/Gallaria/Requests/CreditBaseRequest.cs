/*
 * Abstract base for credit request payloads that XmlSerializer turns into XML, with each property
 * mapped to a named element such as TranCode or InvoiceNo. Derived classes must supply
 * TransactionCode. Some of them also fix Frequency and RecordNo to constant values by overriding
 * the virtual properties. Five optional elements (IpPort, OperatorID, Memo, Account, LaneID) are
 * paired with XmlIgnore'd *Specified flags that XmlSerializer checks: each of those elements is
 * written only when its flag is true. Plain string elements without a flag are written whenever
 * they are non-null.
 */
using System.Xml.Serialization;
using ValraVia.Activities.Support.DTO.Eft.Gallaria;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
    public abstract class CreditBaseRequest {
        private string comPortField;

        private string freqField;

        private string invoiceNoField;

        private AccountRequestPart accountField;

        private string laneIDField;

        private string memoField;

        private string merchantIDField;

        private string operatorIDField;

        private string portField;

        private string purchaseField;

        private string recordNoField;

        private string secureDeviceField;

        private string tranTypeField;

        /// <summary>
        /// These flags back the *Specified properties below and start false on a new request, so
        /// assigning Memo alone, for example, still leaves the Memo element out of the XML.
        /// </summary>
        private bool accountFieldSpecified;

        private bool laneIDFieldSpecified;

        private bool memoFieldSpecified;

        private bool operatorIDFieldSpecified;

        private bool portFieldSpecified;

        /// <summary>
        /// Abstract, so each concrete request fixes its own TranCode string; every credit subclass
        /// shown returns a constant and ignores assignment.
        /// </summary>
        [XmlElement("TranCode")]
        public abstract string TransactionCode { get; set; }

        [XmlElement("MerchantID")]
        public string MerchantId {
            get { return merchantIDField; }
            set { merchantIDField = value; }
        }

        [XmlElement("TranType")]
        public string TransactionType {
            get { return tranTypeField; }
            set { tranTypeField = value; }
        }

        [XmlElement("InvoiceNo")]
        public string InvoiceNumber {
            get { return invoiceNoField; }
            set { invoiceNoField = value; }
        }

        /// <summary>
        /// Virtual: CreditSaleRequest and CreditReturnRequest override it with a constant, so a
        /// value set here reaches the XML only for subclasses that keep this implementation.
        /// </summary>
        [XmlElement("Frequency")]
        public virtual string Frequency {
            get { return freqField; }
            set { freqField = value; }
        }

        /// <summary>
        /// Also virtual; the two record-number based requests inherit this plain field, so for them
        /// the caller's RecordNo is what gets sent.
        /// </summary>
        [XmlElement("RecordNo")]
        public virtual string RecordNumber {
            get { return recordNoField; }
            set { recordNoField = value; }
        }

        [XmlElement("Purchase")]
        public string Purchase {
            get { return purchaseField; }
            set { purchaseField = value; }
        }

        [XmlElement("SecureDevice")]
        public string SecureDeviceLabel {
            get { return secureDeviceField; }
            set { secureDeviceField = value; }
        }

        [XmlElement("ComPort")]
        public string DeviceComPort {
            get { return comPortField; }
            set { comPortField = value; }
        }

        [XmlElement("IpPort")]
        public string Port {
            get { return portField; }
            set { portField = value; }
        }

        [XmlElement("OperatorID")]
        public string OperatorId {
            get { return operatorIDField; }
            set { operatorIDField = value; }
        }

        [XmlElement("Memo")]
        public string Memo {
            get { return memoField; }
            set { memoField = value; }
        }

        [XmlElement("Account")]
        public AccountRequestPart Account {
            get { return accountField; }
            set { accountField = value; }
        }

        [XmlElement("LaneID")]
        public string LaneId {
            get { return laneIDField; }
            set { laneIDField = value; }
        }

        /// <summary>
        /// XmlSerializer pairs a public bool named &lt;Property&gt;Specified with that property, so
        /// while this is false the IpPort element is skipped even if Port holds a value. XmlIgnore
        /// keeps the flag itself out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool PortSpecified {
            get { return portFieldSpecified; }
            set { portFieldSpecified = value; }
        }

        [XmlIgnore]
        public bool OperatorIdSpecified {
            get { return operatorIDFieldSpecified; }
            set { operatorIDFieldSpecified = value; }
        }

        [XmlIgnore]
        public bool MemoSpecified {
            get { return memoFieldSpecified; }
            set { memoFieldSpecified = value; }
        }

        /// <summary>
        /// Account is a nested object; while this flag is false the whole Account element is
        /// omitted, so both Account and AccountSpecified must be set for it to be sent.
        /// </summary>
        [XmlIgnore]
        public bool AccountSpecified {
            get { return accountFieldSpecified; }
            set { accountFieldSpecified = value; }
        }

        [XmlIgnore]
        public bool LaneIdSpecified {
            get { return laneIDFieldSpecified; }
            set { laneIDFieldSpecified = value; }
        }
    }
}
