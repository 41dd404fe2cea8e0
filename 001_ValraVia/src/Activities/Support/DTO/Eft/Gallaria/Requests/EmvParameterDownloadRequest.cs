/*
 * Standalone XML payload for an EMV parameter download, not derived from CreditBaseRequest, so
 * every element, including TranCode, is an ordinary settable property. HostOrIP, MerchantID,
 * TerminalID, TranCode, SecureDevice, ComPort and SequenceNo are plain strings written whenever
 * they are non-null. IpPort, OperatorID, UserTrace and Memo follow the same *Specified pattern as
 * the credit requests: XmlSerializer writes each one only when its flag is true.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
    public class EmvParameterDownloadRequest {

        private string hostOrIPField;

        private string merchantIDField;

        private string terminalIDField;

        private string tranCodeField;

        private string secureDeviceField;

        private string comPortField;

        private string sequenceNoField;

        private string portField;

        private string operatorIDField;

        private string userTraceField;

        private string memoField;

        /// <summary>
        /// All four flags start false, so a freshly built request omits IpPort, OperatorID,
        /// UserTrace and Memo until the caller sets each flag.
        /// </summary>
        private bool portFieldSpecified;

        private bool operatorIDFieldSpecified;

        private bool userTraceFieldSpecified;

        private bool memoFieldSpecified;

        [XmlElement("HostOrIP")]
        public string Host {
            get {
                return this.hostOrIPField;
            }
            set {
                this.hostOrIPField = value;
            }
        }

        [XmlElement("MerchantID")]
        public string MerchantId {
            get {
                return this.merchantIDField;
            }
            set {
                this.merchantIDField = value;
            }
        }

        [XmlElement("TerminalID")]
        public string TerminalId {
            get {
                return this.terminalIDField;
            }
            set {
                this.terminalIDField = value;
            }
        }

        /// <summary>
        /// Unlike the credit request classes, TranCode is not fixed here; the caller must assign
        /// it, and a null value leaves the TranCode element out.
        /// </summary>
        [XmlElement("TranCode")]
        public string TransactionCode {
            get {
                return this.tranCodeField;
            }
            set {
                this.tranCodeField = value;
            }
        }

        [XmlElement("SecureDevice")]
        public string SecureDeviceLabel {
            get {
                return this.secureDeviceField;
            }
            set {
                this.secureDeviceField = value;
            }
        }

        [XmlElement("ComPort")]
        public string DeviceComPort {
            get {
                return this.comPortField;
            }
            set {
                this.comPortField = value;
            }
        }

        /// <summary>
        /// SequenceNo has no Specified flag, so it is written whenever it is non-null.
        /// </summary>
        [XmlElement("SequenceNo")]
        public string SequenceNumber {
            get {
                return this.sequenceNoField;
            }
            set {
                this.sequenceNoField = value;
            }
        }

        /// <summary>
        /// Port is a string mapped to the IpPort element; while PortSpecified is false the
        /// serializer ignores this value.
        /// </summary>
        [XmlElement("IpPort")]
        public string Port {
            get {
                return this.portField;
            }
            set {
                this.portField = value;
            }
        }

        [XmlElement("OperatorID")]
        public string OperatorId {
            get {
                return this.operatorIDField;
            }
            set {
                this.operatorIDField = value;
            }
        }

        [XmlElement("UserTrace")]
        public string UserTrace {
            get {
                return this.userTraceField;
            }
            set {
                this.userTraceField = value;
            }
        }

        [XmlElement("Memo")]
        public string Memo {
            get {
                return this.memoField;
            }
            set {
                this.memoField = value;
            }
        }

        /// <summary>
        /// XmlSerializer finds this flag by its name, Port plus Specified. If either property is
        /// renamed, the pairing is lost and IpPort is then written whenever it is non-null.
        /// </summary>
        [XmlIgnore]
        public bool PortSpecified {
            get {
                return this.portFieldSpecified;
            }
            set {
                this.portFieldSpecified = value;
            }
        }

        [XmlIgnore]
        public bool OperatorIdSpecified {
            get {
                return this.operatorIDFieldSpecified;
            }
            set {
                this.operatorIDFieldSpecified = value;
            }
        }

        /// <summary>
        /// Setting UserTrace without this flag sends nothing; the same holds for Memo and
        /// MemoSpecified below.
        /// </summary>
        [XmlIgnore]
        public bool UserTraceSpecified {
            get {
                return this.userTraceFieldSpecified;
            }
            set {
                this.userTraceFieldSpecified = value;
            }
        }

        [XmlIgnore]
        public bool MemoSpecified {
            get {
                return this.memoFieldSpecified;
            }
            set {
                this.memoFieldSpecified = value;
            }
        }
    }
}
