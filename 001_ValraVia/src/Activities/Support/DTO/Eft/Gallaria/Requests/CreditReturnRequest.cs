/*
 * Credit return with TranCode, Frequency and RecordNo fixed to constants; the remaining elements
 * are inherited unchanged.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
    public class CreditReturnRequest : CreditBaseRequest {
        [XmlElement("TranCode")]
        public override string TransactionCode
        {
            get { return "EMVReturn"; }
            // The empty setter keeps the property read/write so XmlSerializer still writes it,
            // while any assigned or deserialized value is discarded.
            set { }
        }

        [XmlElement("Frequency")]
        public override string Frequency
        {
            get { return "OneTime";  }
            set { }
        }

        [XmlElement("RecordNo")]
        public override string RecordNumber
        {
            get { return "RecordNumberRequested"; }
            set { }
        }
    }
}
