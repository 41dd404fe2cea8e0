/*
 * EBT cash sale built on EBTBaseRequest, with CardType fixed to EBTCash and TranCode to EMVSale.
 * It adds an optional CashBack element that XmlSerializer writes only when CashBackSpecified is
 * true.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
    public class EBTCashSaleRequest : EBTBaseRequest {
        private string cashBackField;

        private bool cashBackFieldSpecified;

        [XmlElement("CardType")]
        public override string CardType
        {
            get { return "EBTCash"; }
            set { }
        }

        [XmlElement("TranCode")]
        public override string TransactionCode
        {
            get { return "EMVSale"; }
            set { }
        }

        [XmlElement("CashBack")]
        public string CashBack {
            get {
                return this.cashBackField;
            }
            set {
                this.cashBackField = value;
            }
        }

        /// <summary>
        /// Defaults to false, so assigning CashBack alone sends no CashBack element; both must be
        /// set.
        /// </summary>
        [XmlIgnore]
        public bool CashBackSpecified {
            get {
                return this.cashBackFieldSpecified;
            }
            set {
                this.cashBackFieldSpecified = value;
            }
        }
    }
}
