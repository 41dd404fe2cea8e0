/*
 * Credit sale that fixes TranCode to EMVSale, Frequency to OneTime and RecordNo to
 * RecordNumberRequested; the other elements come from the base.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
    public class CreditSaleRequest : CreditBaseRequest {
        [XmlElement("TranCode")]
        public override string TransactionCode
        {
            get { return "EMVSale"; }
            set { }
        }

        [XmlElement("Frequency")]
        public override string Frequency
        {
            get { return "OneTime"; }
            set { }
        }

        [XmlElement("RecordNo")]
        public override string RecordNumber
        {
            // RecordNo is always sent as the literal RecordNumberRequested, whatever the caller
            // assigns.
            get { return "RecordNumberRequested"; }
            set { }
        }
    }
}
