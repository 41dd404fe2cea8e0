/*
 * Void of an earlier sale identified by record number: TranCode is fixed to EMVVoidSaleByRecordNo,
 * RecordNo and the rest come from the base, and this class adds RefNo and AuthCode elements.
 */
using System.Xml.Serialization;

namespace ValraVia.Activities.Support.DTO.Eft.Gallaria.Requests {
    public class CreditVoidSaleByRecordNumberRequest : CreditBaseRequest {

        private string refNoField;

        private string authCodeField;

        [XmlElement("TranCode")]
        public override string TransactionCode
        {
            get { return "EMVVoidSaleByRecordNo"; }
            set { }
        }

        [XmlElement("RefNo")]
        public string ReferenceNumber {
            get {
                return this.refNoField;
            }
            set {
                this.refNoField = value;
            }
        }

        /// <summary>
        /// RefNo and AuthCode have no Specified flag; XmlSerializer omits a null string element, so
        /// each appears only once it has been assigned.
        /// </summary>
        [XmlElement("AuthCode")]
        public string AuthorizationCode {
            get {
                return this.authCodeField;
            }
            set {
                this.authCodeField = value;
            }
        }
    }
}
