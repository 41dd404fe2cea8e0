/*
 * EBT food-stamp sale with CardType fixed to EBTFS and TranCode to EMVSale. It declares its own
 * Frequency and RecordNo elements, which always serialize as OneTime and RecordNumberRequested.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
    public class EBTFoodstampSaleRequest : EBTBaseRequest {
        [XmlElement("CardType")]
        public override string CardType
        {
            get { return "EBTFS"; }
            set { }
        }

        [XmlElement("TranCode")]
        public override string TransactionCode
        {
            get { return "EMVSale"; }
            set { }
        }

        /// <summary>
        /// Declared here as a new property, not an override. The empty setter keeps it writable for
        /// XmlSerializer while discarding any value.
        /// </summary>
        [XmlElement("Frequency")]
        public string Frequency {
            get {
                return "OneTime";
            }
            set {
            }
        }

        [XmlElement("RecordNo")]
        public string RecordNumber {
            get {
                return "RecordNumberRequested";
            }
            set {
            }
        }
    }
}
